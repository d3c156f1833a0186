using System;
using System.Linq;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests
{
    [Collection("Unity engine")]
    public class StartTests
    {
        // The HUD's buttons and every view presented through ViewPresentationManager rest on the game scene's
        // ApplicationController: it presents the HUD on the main canvas, then starts the presentations.
        [Fact]
        public void TheGameLogsInAdvancesToTheGameScenePresentsTheHUDAndSendsTheLoginChangeEvents()
        {
            bool hudLoaded = false;
            Action onHUDLoaded = () => hudLoaded = true;
            ApplicationController.HUDFinishedLoading += onHUDLoaded;
            try
            {
                PlayerStart.Run(player =>
                {
                    Assert.True(player.AdvancedToGame);
                    Assert.Contains(player.Server.ReceivedChangeEvents, e => e is LoginSuccessChangeEventMessage);
                    Assert.True(hudLoaded);
                    HUDView hud = ViewManagerRegistry.MainViewManager.GetComponentInChildren<HUDView>();
                    Assert.True(hud.gameObject.activeInHierarchy);
                    // Job 1: the HUD's shop button opens its panel, whose category pressed opens the shop on its items; the
                    // first item tapped is a new cell, by the city hall the first-time tutorial centred the camera on, whose
                    // bar buys it once it is dragged onto free land, queueing AddCell.
                    HUDShopButtonView shopButton = hud.ShopButtonContainer.GetComponentInChildren<HUDShopButtonView>();
                    Assert.Empty(PlayerStart.Exceptions(() => PlayerStart.Press(shopButton, "_shopButton")));
                    Assert.True(shopButton.IsExpanded);
                    HUDShopButtonCategoryView[] categories = hud.ShopButtonContainer.GetComponentsInChildren<HUDShopButtonCategoryView>();
                    Views.Click(categories[0].GetComponent<Button>());
                    EngineLoop.RunFrames(10, 0.1f);
                    ShopView shop = ViewManagerRegistry.MainViewManager.GetComponentInChildren<ShopView>();
                    AppCell bought = Take(shop, "Cottage");
                    DragAndBuy(bought, new Vector3(10f, 0f, 13f));
                    Assert.True(bought.IsPlacedInWorld());
                    Assert.Contains(ChangeEventController.Instance.ChangeEvents, e => e is AddCellChangeEvent && ((AddCellChangeEvent)e).ItemId == bought.ItemId);
                    // In the same visit a second cottage (its cell's toggle still on), then the sawmill of the category
                    // pressed next: each is taken, dragged by touches to a free tile off the first one's and bought there
                    // (120 units a tile).
                    AppCell second = Take(shop, "Cottage");
                    DragAndBuy(second, new Vector3(7f, 0f, 13f));
                    Views.Click(categories[2].GetComponent<Button>());
                    EngineLoop.RunFrames(10, 0.1f);
                    AppCell sawmill = Take(shop, "Sawmill");
                    DragAndBuy(sawmill, new Vector3(4f, 0f, 13f));
                    GameServer.RunFramesUntil(() => player.Server.ReceivedChangeEvents.OfType<AddCellChangeEventMessage>().Count() == 3);
                    Assert.Equal(new[] { "102 840 1560", "104 480 1560" }, player.Server.ReceivedChangeEvents
                        .OfType<AddCellChangeEventMessage>().Skip(1).Select(add => add.itemId + " " + add.targetX + " " + add.targetZ));
                    // Closed as the player closes it, the shop lets go of the game's static events, with no exception logged.
                    Assert.Empty(PlayerStart.Exceptions(() => CloseShop(shop, "_closeMarketOverlay")));
                    // Opened again, the apartments at their cap (the content's one), whose cell shows its locked name in
                    // place of its own, tapped show why they are locked, and their flavour text; the dialog closed gives
                    // the shop back, which closes again.
                    Views.Click(categories[3].GetComponent<Button>());
                    EngineLoop.RunFrames(10, 0.1f);
                    shop = ViewManagerRegistry.MainViewManager.GetComponentInChildren<ShopView>();
                    ShopItemView apartments = shop.ItemCollectionView.GetComponentsInChildren<ShopItemView>()
                        .Single(item => item.transform.Find("_nameLabel").GetComponent<FontController>().text == "Apartments");
                    Assert.Single(apartments.GetComponentsInChildren<FontController>(), label => label.text == "Apartments");
                    Views.Click(apartments.GetComponentInChildren<Toggle>());
                    EngineLoop.RunFrames(10, 0.1f);
                    ItemLockedView locked = ViewManagerRegistry.MainViewManager.GetComponentInChildren<ItemLockedView>();
                    Assert.Equal("ShopItemLockedDialog", locked.name);
                    Assert.Equal("Limit reached", locked.transform.Find("_itemLockedShortText").GetComponent<FontController>().text);
                    Assert.Equal("Room for many families under one roof.", locked.transform.Find("_itemLockedLongText").GetComponent<FontController>().text);
                    PlayerStart.Press(locked, "CloseButton");
                    Assert.Null(ViewManagerRegistry.MainViewManager.GetComponentInChildren<ItemLockedView>());
                    Assert.True(shop.gameObject.activeInHierarchy);
                    Assert.Empty(PlayerStart.Exceptions(() => CloseShop(shop)));
                }, content =>
                {
                    var items = content.Get<AppItemListMessage>("Items");
                    items.values.Single(item => item.baseItem.name == "Apartments").cellboardItem.maxAllowed = 1;
                    content.Set("Items", items);
                });
            }
            finally
            {
                ApplicationController.HUDFinishedLoading -= onHUDLoaded;
            }
        }

        /// <summary>
        /// The shop's item of that name tapped: the new cell taken from the shop, not yet placed, with the bar it is bought
        /// by shown over it.
        /// </summary>
        internal static AppCell Take(ShopView shop, string name)
        {
            Views.Click(shop.ItemCollectionView.GetComponentsInChildren<ShopItemView>()
                .Single(item => item.transform.Find("_nameLabel").GetComponent<FontController>().text == name).GetComponentInChildren<Toggle>());
            EngineLoop.RunFrames(10, 0.1f);
            Assert.NotNull(ViewManagerRegistry.MainViewManager.GetComponentInChildren<ItemMoveView>());
            return UnityEngine.Object.FindObjectsOfType<AppCell>().Single(cell => !cell.IsPlacedInWorld());
        }

        /// <summary>
        /// The shop closed by its close button (or the close overlay, shown while its list is), as the player closes it,
        /// and the frames run.
        /// </summary>
        internal static void CloseShop(ShopView shop, string button = "CloseButton")
        {
            Views.Click(shop.transform.Find(button).GetComponent<Button>());
            EngineLoop.RunFrames(10, 0.1f);
            Assert.False(shop.gameObject.activeInHierarchy, "the shop is still shown");
        }

        /// <summary>
        /// The taken cell dragged by a touch to the ground point its corner goes to, then its bar's buy button pressed.
        /// </summary>
        internal static void DragAndBuy(AppCell taken, Vector3 to)
        {
            Touches.Drag(taken, to);
            EngineLoop.RunFrames(10, 0.1f);
            Views.Click(ViewManagerRegistry.MainViewManager.GetComponentInChildren<ItemMoveView>().transform.Find("_buyButton").GetComponent<Button>());
            EngineLoop.RunFrames(10, 0.1f);
            Assert.True(taken.IsPlacedInWorld());
        }
    }
}
