using System.Linq;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.Game;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// Jobs 14-16 and 18-29 from the start: land expansion, crafting and craft queues, raw goods by train, storage.
    /// </summary>
    [Collection("Unity engine")]
    public class StartCraftingTests
    {
        const int kWood = 200;
        const int kShovel = 220;
        const int kNails = 21001;
        const int kBigBarn = 21002;
        const ulong kBarnCell = 27;

        static T Shown<T>() where T : Component
        {
            return ViewManagerRegistry.MainViewManager.GetComponentsInChildren<T>().FirstOrDefault();
        }

        static void Press(Component view, string button)
        {
            Views.Click(view.transform.Find(button).GetComponent<Button>());
            EngineLoop.RunFrames(10, 0.1f);
        }

        static void PressHUD(string button)
        {
            Press(Shown<HUDView>(), button);
        }

        /// <summary>
        /// The change events of the message type that reached the server stand-in, once the frames that flush them
        /// have run (at most a minute of game time).
        /// </summary>
        static T[] Received<T>(Player.Player player) where T : ProtobufMessage
        {
            for (int i = 0; i < 60 && !player.Server.ReceivedChangeEvents.OfType<T>().Any(); i++)
            {
                EngineLoop.RunFrames(10, 0.1f);
            }
            return player.Server.ReceivedChangeEvents.OfType<T>().ToArray();
        }

        // Job 28: the HUD's storage button opens the barn, full with 49 shovels and a permit; a good's discard asks
        // first, then throws the good away.
        [Fact]
        public void Job28_AGoodIsDiscardedFromTheFullStorageTheHUDOpens()
        {
            PlayerStart.Run(player =>
            {
                PressHUD("CraftingStorageButton");
                StorageCollectionItemView shovels = Shown<StorageView>().GetComponentsInChildren<StorageCollectionItemView>()
                    .Single(cell => cell.GetComponentInChildren<FontController>().text == "49");
                Press(shovels, "_removeButton");
                Press(Shown<StorageDiscardView>(), "DiscardButton");

                DiscardStoredItemChangeEventMessage discarded = Received<DiscardStoredItemChangeEventMessage>(player).Single();
                Assert.Equal(new[] { kShovel, 49 }, new[] { discarded.itemId, discarded.quantity });
                Assert.Null(Shown<StorageDiscardView>());
            }, content =>
            {
                var board = content.Get<BoardMessage>("Board");
                board.userItems.data[kShovel].count = 49;
                content.Set("Board", board);
            });
        }

        // Job 29: the barn's next level needs two nails; its buy all buys them with gems and upgrades it.
        [Fact]
        public void Job29_TheStoragesBuyAllBuysItsNailsAndUpgradesIt()
        {
            PlayerStart.Run(player =>
            {
                PressHUD("CraftingStorageButton");
                Press(Shown<StorageView>(), "_buyAllButton");

                BuyAllItemsChangeEventMessage bought = Received<BuyAllItemsChangeEventMessage>(player).Single();
                Assert.Equal(new[] { kNails }, bought.itemIds);
                Assert.Equal(new[] { 2 }, bought.quantities);
                UpgradeCellChangeEventMessage upgraded = Received<UpgradeCellChangeEventMessage>(player).Single();
                Assert.Equal(kBarnCell, upgraded.cellChangeEventMessage.cellId);
                Assert.Equal(kBigBarn, upgraded.newItemId);
            });
        }
    }
}
