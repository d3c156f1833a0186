using System.Linq;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.AppConstants;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.GameModes;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests
{
    [Collection("Unity engine")]
    public class JobsBoardTests
    {
        const int kHouse = 401;

        static AppUserInfoMessage User(int cash)
        {
            AppUserInfoMessage user = GameData.User(1, 5);
            user._baseUserInfoMessage.cash = cash;
            return user;
        }

        /// <summary>
        /// Houses cost 100 coins, and 50 more for each house the player has bought.
        /// </summary>
        static AppConstantsMessage Constants()
        {
            var constants = new AppConstantsMessage();
            constants.sharedConstants = new SharedConstantsMessage();
            constants.sharedConstants.deviceTier = AssetQuality.HIGH;
            constants.houseBasePrice = 100;
            constants.housePriceMultiplier = 50;
            constants.housePricePower = 1f;
            return constants;
        }

        /// <summary>
        /// The queued change events as the next request carries them to the server.
        /// </summary>
        static object[] SentChangeEvents()
        {
            var request = new ApplyChangesMessage();
            GameData.ChangeEvents.PiggybackChangeEventsOntoRequestMessage(request);
            return request.RequestMessage.changeEvents.Select(changeEvent => (object)changeEvent.GetContainedMessage()).ToArray();
        }

        [Fact]
        public void Job01_BuyAndPlaceABuilding()
        {
            GameData.Load(("UserInfo", User(500)), ("AppConstants", Constants()), ("ItemLoot", new AppItemLootDictionaryMessage()),
                          ("Items", GameBoard.Items(GameBoard.Item(kHouse, AppItem.ItemCategory.House, 2, 2, 120))),
                          ("BakeryCategorySlotList", GameBoard.Shop(AppItem.ItemCategory.House, kHouse)),
                          ("Board", GameBoard.Board(10, 10)));
            AppBoardManager board = GameBoard.Open();

            ShopViewController.Instance.Setup(0);
            ShopViewController.Instance.OnItemTapped(kHouse);
            var cell = (AppCell)Object.FindObjectsOfType<AppCell>().Single();
            Assert.Equal(typeof(EditableItemEditMode), GameModeManager.Instance.CurrentGameModeType);

            Assert.True(cell.AddItem());

            Assert.Equal(400, UserInfo.Instance.Cash);
            Assert.Same(cell, board.GetCellAtPosition(cell.transform.position));
            var added = Assert.IsType<AddCellChangeEventMessage>(SentChangeEvents().Single());
            Assert.Equal(kHouse, added.itemId);
            Assert.Equal(cell.CellId, added.cellChangeEventMessage.cellId);
        }
    }
}
