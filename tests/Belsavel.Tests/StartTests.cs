using System;
using System.Linq;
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
                    // Job 1: a category of the HUD's shop button panel pressed opens the shop on its items; the first
                    // item tapped is a new cell whose bar buys it, queueing AddCell.
                    Views.Click(hud.ShopButtonContainer.GetComponentsInChildren<HUDShopButtonCategoryView>()[0].GetComponent<Button>());
                    EngineLoop.RunFrames(10, 0.1f);
                    ShopView shop = ViewManagerRegistry.MainViewManager.GetComponentInChildren<ShopView>();
                    Views.Click(shop.ItemCollectionView.GetComponentInChildren<ShopItemView>().GetComponentInChildren<Toggle>());
                    EngineLoop.RunFrames(10, 0.1f);
                    AppCell bought = UnityEngine.Object.FindObjectsOfType<AppCell>().Single(cell => !cell.IsPlacedInWorld());
                    Views.Click(ViewManagerRegistry.MainViewManager.GetComponentInChildren<ItemMoveView>().transform.Find("_buyButton").GetComponent<Button>());
                    Assert.True(bought.IsPlacedInWorld());
                    Assert.Contains(ChangeEventController.Instance.ChangeEvents, e => e is AddCellChangeEvent && ((AddCellChangeEvent)e).ItemId == bought.ItemId);
                    // Closed as the player closes it, the shop lets go of the game's static events.
                    shop.OnClosePressed();
                });
            }
            finally
            {
                ApplicationController.HUDFinishedLoading -= onHUDLoaded;
            }
        }
    }
}
