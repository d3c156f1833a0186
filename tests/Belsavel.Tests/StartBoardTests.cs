using System.Linq;
using System.Threading;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// The jobs of the items on the board, from the player's start: the content's city (a cottage, a bakery, apartments,
    /// an oak tree and an all-purpose permit in storage, a flower shop in the shop whose own permit the player lacks).
    /// </summary>
    [Collection("Unity engine")]
    public class StartBoardTests
    {
        const int kAllPurposePermit = 20001;
        const int kFlowerShop = 20002;
        const int kOakTree = 108;

        static HUDView HUD
        {
            get { return ViewManagerRegistry.MainViewManager.GetComponentInChildren<HUDView>(); }
        }

        static T Shown<T>() where T : Component
        {
            return ViewManagerRegistry.MainViewManager.GetComponentsInChildren<T>().FirstOrDefault(view => view.gameObject.activeInHierarchy);
        }

        static void Press(Component view, string button)
        {
            Views.Click(view.transform.Find(button).GetComponent<Button>());
            EngineLoop.RunFrames(10, 0.1f);
        }

        /// <summary>
        /// The shop's category pressed on the HUD, the item of that name tapped in it.
        /// </summary>
        static void TapInShop(int category, string name)
        {
            Views.Click(HUD.ShopButtonContainer.GetComponentsInChildren<HUDShopButtonCategoryView>()[category].GetComponent<Button>());
            EngineLoop.RunFrames(10, 0.1f);
            ShopItemView cell = Shown<ShopView>().ItemCollectionView.GetComponentsInChildren<ShopItemView>()
                .Single(item => item.transform.Find("_nameLabel").GetComponent<FontController>().text == name);
            Views.Click(cell.GetComponentInChildren<Toggle>());
            EngineLoop.RunFrames(10, 0.1f);
        }

        /// <summary>
        /// The new cell taken from the shop, not yet placed.
        /// </summary>
        static AppCell Taken
        {
            get { return Object.FindObjectsOfType<AppCell>().SingleOrDefault(cell => !cell.IsPlacedInWorld()); }
        }

        /// <summary>
        /// Closed as the player closes it, the shop lets go of the game's static events.
        /// </summary>
        static void CloseShop()
        {
            ShopView shop = Shown<ShopView>();
            if (shop != null)
            {
                shop.OnClosePressed();
            }
        }

        /// <summary>
        /// Frames run until the server stand-in received a change event of the type; the last one received.
        /// </summary>
        static T Received<T>(Player.Player player) where T : class
        {
            for (int i = 0; i < 600 && !player.Server.ReceivedChangeEvents.OfType<T>().Any(); i++)
            {
                EngineLoop.RunFrame(0.1f);
                Thread.Sleep(2);
            }
            return player.Server.ReceivedChangeEvents.OfType<T>().LastOrDefault();
        }

        [Fact]
        public void Job02_ABusinessWithoutItsPermitIsBoughtWithTheAllPurposePermitOnceConfirmed()
        {
            PlayerStart.Run(player =>
            {
                TapInShop(1, "Flower Shop");
                AppCell flowerShop = Taken;
                Press(Shown<ItemMoveView>(), "_buyButton");
                Press(Shown<PermitSpendConfirmView>(), "ConfirmButton");

                Assert.True(flowerShop.IsPlacedInWorld());
                Assert.False(BoardStorageManager.Instance.HasItem(kAllPurposePermit));
                Assert.Equal(kFlowerShop, Received<AddCellChangeEventMessage>(player).itemId);

                // With no permit left a second one is not even taken from the shop: the dialog tells which permit it needs.
                TapInShop(1, "Flower Shop");
                Assert.NotNull(Shown<PermitNeededView>());
                Assert.Null(Taken);
                CloseShop();
            });
        }

        [Fact]
        public void Job06_AStoredTreeIsPlacedFromTheHUDsStorageForFree()
        {
            PlayerStart.Run(player =>
            {
                Press(HUD.ShopButtonContainer.GetComponentInChildren<HUDShopButtonView>(), "_storageButton");
                Views.Click(Shown<ShopView>().ItemCollectionView.GetComponentInChildren<ShopItemView>().GetComponentInChildren<Toggle>());
                EngineLoop.RunFrames(10, 0.1f);
                AppCell tree = Taken;
                Press(Shown<ItemMoveView>(), "_buyButton");

                Assert.True(tree.IsPlacedInWorld());
                Assert.False(BoardStorageManager.Instance.HasItem(kOakTree));
                Assert.Equal(kOakTree, Received<UnstoreCellChangeEventMessage>(player).itemId);
                CloseShop();
            });
        }
    }
}
