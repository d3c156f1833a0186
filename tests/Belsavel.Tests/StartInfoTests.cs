using System.Linq;
using System.Reflection;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.Game.WorldEvent;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Belsavel.Tests.PlayerStart;

namespace Belsavel.Tests
{
    /// <summary>
    /// Job 89 from the start, on the content it ships: the items' tooltips and the parts' info.
    /// </summary>
    [Collection("Unity engine")]
    public class StartInfoTests
    {
        const ulong kEventBuildingCell = 23003;
        const int kShovel = 220;

        static T Shown<T>() where T : Component
        {
            return ViewManagerRegistry.MainViewManager.GetComponentsInChildren<T>().SingleOrDefault();
        }

        // Job 89: a shop cell's info button shows the item's tooltip (the sawmill's name, once, and flavour), pressed again
        // hides it; the item taken, its bar's info button shows its info (the name once) and its rotate button turns it
        // before it is bought;
        // the event dialog's grand prize info shows the prize's tooltip; a part's cell tapped in the storage shows its
        // name and where it is earned, tapped again hides it; the storage's parts info opens its dialog, which closes.
        // No exception is logged.
        [Fact]
        public void TheItemsTooltipsAndThePartsInfoShowTheirData()
        {
            PlayerStart.Run(player => Assert.Empty(Exceptions(() =>
            {
                Views.Click(Shown<HUDView>().ShopButtonContainer.GetComponentsInChildren<HUDShopButtonCategoryView>()[2].GetComponent<Button>());
                EngineLoop.RunFrames(10, 0.1f);
                ShopView shop = Shown<ShopView>();
                ShopItemView sawmill = shop.ItemCollectionView.GetComponentsInChildren<ShopItemView>().Single(cell => Text(cell, "_nameLabel") == "Sawmill");
                Press(sawmill, "_infoButton");
                ShopItemTooltipView tooltip = Shown<ShopItemTooltipView>();
                Assert.Equal(("Sawmill", "Turns the forest's logs into planks."), (Text(tooltip, "_industryNameHolder/_industryNameLabel"), Text(tooltip, "_flavorLabel")));
                Assert.Single(tooltip.GetComponentsInChildren<FontController>(), label => label.text == "Sawmill");
                Press(sawmill, "_infoButton");
                Assert.Null(Shown<ShopItemTooltipView>());

                AppCell taken = StartTests.Take(shop, "Sawmill");
                Press(Shown<ItemMoveView>(), "_infoButton");
                Assert.Equal("Turns the forest's logs into planks.", Text(Shown<ItemInfoTooltipView>(), "_flavorLabel"));
                Assert.Single(Shown<ItemInfoTooltipView>().GetComponentsInChildren<FontController>(), label => label.text == "Sawmill");
                Press(Shown<ItemMoveView>(), "_rotateButton");
                Assert.Equal(90, taken.GridRotation);
                StartTests.CloseShop(shop);

                Touches.Tap(Cell.GetCellWithCellId(kEventBuildingCell).gameObject);
                EngineLoop.RunFrames(10, 0.1f);
                Press(Shown<WorldEventView>(), "OnGrandPrizeInfoPressed");
                tooltip = Shown<ShopItemTooltipView>();
                Assert.Equal(("Festival Statue", "Raised for the festival's best lantern makers."), (Text(tooltip, "_nameHolder/_nameLabel"), Text(tooltip, "_flavorLabel")));
                Press(Shown<WorldEventView>(), "OnGrandPrizeInfoPressed");
                Assert.Null(Shown<ShopItemTooltipView>());
                Press(Shown<WorldEventView>(), "OnClosePressed");

                Press(Shown<HUDView>(), "CraftingStorageButton");
                StorageCollectionItemView shovel = Shown<StorageView>().GetComponentsInChildren<StorageCollectionItemView>().Single(cell =>
                    (int)typeof(StorageCollectionItemView).GetField("_itemId", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(cell) == kShovel);
                Views.Click(shovel.GetComponent<Button>());
                EngineLoop.RunFrames(10, 0.1f);
                PartItemTooltipView part = Shown<PartItemTooltipView>();
                Assert.Equal(("Shovel", "Earn by filling orders"), (Text(part, "_itemNameLabel"), Text(part, "_itemSourceLabel")));
                Views.Click(shovel.GetComponent<Button>());
                EngineLoop.RunFrames(10, 0.1f);
                Assert.Null(Shown<PartItemTooltipView>());
                Press(Shown<StorageView>(), "_partsInfoView");
                Press(Shown<PartsInfoView>(), "CloseButton");
                Assert.Null(Shown<PartsInfoView>());
            })));
        }
    }
}
