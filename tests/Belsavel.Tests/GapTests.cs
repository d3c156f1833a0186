using System.Linq;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Initialization;
using Belsavel.DisplayNotice;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.Game.Items;
using Belsavel.Loot;
using Belsavel.Market;
using Belsavel.OrderBoard;
using Belsavel.QuestActions;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// Parts of the jobs that the build does not show missing: a model read under another key than
    /// it is loaded under, a wrapper that did not name the loot interfaces it holds, managers the
    /// program did not bring in.
    /// </summary>
    [Collection("Unity engine")]
    public class GapTests
    {
        // Job 1: the shop's categories follow the slot list the server sends after login.
        [Fact]
        public void TheShopTakesTheCategoriesTheServerSendsOnASync()
        {
            GameData.Load(("UserInfo", GameData.User(1, 5)), ("BakeryCategorySlotList", GameBoard.Shop(GameBoard.ShopCategory(AppItem.ItemCategory.House, 0, 10))));
            var categories = GameContextModel<CategorySlotDictionaryMessage, AppCategorySlotList>.Instance;
            Assert.Single(categories.TopLevelCategorySlots);
            ChangeEventController changeEvents = GameData.ChangeEvents;
            changeEvents.HandleLoginRequestSuccess(null, null);
            changeEvents.AddChangeEvent(new LoginSuccessChangeEventMessage());
            var shop = GameBoard.Shop(GameBoard.ShopCategory(AppItem.ItemCategory.House, 0, 10), GameBoard.ShopCategory(AppItem.ItemCategory.Business, 0, 20));

            using (var server = new GameServer(request => GameData.Response(2, ("BakeryCategorySlotList", shop))))
            {
                changeEvents.FlushChangeEvents();
                GameServer.RunFramesUntil(() => server.Requests.Count > 0 && changeEvents.PendingChangeEvents.IsEmpty);
            }

            Assert.Equal(2, categories.TopLevelCategorySlots.Count);
        }

        // Jobs 30 and 51: a filled order rolls the loot its business's table holds for order
        // completions.
        [Fact]
        public void FillingAnOrderDropsTheLootOfOrderCompletions()
        {
            BusinessCellBehaviour bakery = JobsOrdersTests.LoadBakery(JobsOrdersTests.Order("order-1", JobsOrdersTests.kBread, 2), storedBread: 3,
                models: JobsQuestsTests.CitizenLoot(1, "OrderManagerCompleteOrderChangeEventMessage", JobsOrdersTests.kFlour));
            // As AppInit wires the loot manager when shared init finishes.
            LootManager.Instance.lootDropHandlerFactory = new AppLootDropHandlerFactory();
            Registry<ILootManager>.Instance.Register(LootManager.kLootManagerRegistryKey, LootManager.Instance);

            Assert.True(bakery.DeliverOrder());

            var loot = Assert.IsType<LootChangeEventMessage>(GameData.ChangeEvents.ChangeEvents.GetSelfDescribedMessageList().Select(GameServer.Read).Single());
            Assert.IsType<OrderManagerCompleteOrderChangeEventMessage>(loot.wrappedChangeEventMessage.GetContainedMessage());
            Assert.Equal(2, BoardStorageManager.Instance.GetNumberInStorage(JobsOrdersTests.kFlour));
        }

        // Job 56: the program's PreLoginInit managers bring in the quest actions a task's "go"
        // button performs.
        [Fact]
        public void ThePreLoginManagersKnowTheQuestActions()
        {
            EngineLoop.Reset();
            Player.Scenes.Register();

            InitializableObjectManager.InstantiateAndInitializeObjects(Player.Scenes.kPreLoginInit, false, null, () => { });

            Assert.True(QuestActionManager.Instance.IsValidAction("openWorldEventViewController"));
        }

        // Jobs 30 to 33: the program's boot scene sets the game's order factory, so the orders the
        // server sends become the game's orders.
        [Fact]
        public void TheBootSceneMakesTheServersOrdersTheGamesOrders()
        {
            EngineLoop.Reset();
            OrderFactory.SetOrderFactory(new NullOrderFactory());
            Player.Scenes.Register();

            SceneManager.LoadScene(Player.Scenes.kLoginScene);
            EngineLoop.RunFrame(0f);

            Assert.IsType<AppOrder>(OrderFactory.MakeOrder(JobsOrdersTests.Order("order-1", JobsOrdersTests.kBread, 2)));
            EngineLoop.Reset();
        }
    }
}
