using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Game;
using Belsavel.UI;

namespace Belsavel.Player
{
    /// <summary>
    /// The items' and parts' info (no art): the tooltip of a shop item or an event prize, a part's tooltip, and the
    /// parts' info dialog.
    /// </summary>
    public static partial class Scenes
    {
        static partial void RegisterInfo()
        {
            Prefab("ShopItemTooltip", ShopItemTooltip);
            Prefab("PartInfoTooltip", () => View<PartItemTooltipView>("PartInfoTooltip", typeof(Tooltip)).gameObject);
            Prefab("PartsInfoDialog", PartsInfoDialog);
        }

        /// <summary>
        /// What a shop item or an event prize is: each label under the holder shown for its item's kind (a business's or
        /// an industry's name under the industry's header in place of the plain name).
        /// </summary>
        static GameObject ShopItemTooltip()
        {
            var view = View<ShopItemTooltipView>("ShopItemTooltip", typeof(Tooltip));
            Under(view, "_nameHolder", "_nameLabel");
            Under(view, "_businessOwnedHolder", "_businessOwnedCountLabel");
            Under(view, "_businessHolder", "_businessDailyRevenueLabel", "_businessOwnedHolder", "_masteryStarsLabel", "_dailyRevenueLabel");
            Under(view, "_industryNameHolder", "_industryHeaderImage", "_industryNameLabel");
            Under(view, "_industryOwnedHolder", "_industryOwnedCountLabel");
            Under(view, "_industryHolder", "_industryOwnedHolder");
            Under(view, "_civicMasteryHolder", "_civicMasteryCountLabel");
            Under(view, "_civicHolder", "_civicMasteryHolder");
            Under(view, "_houseContainerPopulationBonusHolder", "_houseContainerPopulationBonusLabel");
            Under(view, "_houseContainerHolder", "_houseContainerPopulationBonusHolder", "_houseContainerSlotsLabel", "_houseContainerMaxSlotsLabel");
            Under(view, "_businessContainerIncomeBonusHolder", "_businessContainerIncomeBonusLabel");
            Under(view, "_businessContainerHolder", "_businessContainerIncomeBonusHolder", "_businessContainerSlotsLabel", "_businessContainerMaxSlotsLabel");
            Under(view, "_mysteryCrateContainer", "_mysteryCrateCountLabel");
            Under(view, "_worldEventContainer", "_worldEventLabel", "_worldEventItemImage");
            return view.gameObject;
        }

        /// <summary>
        /// Where the parts come from: its slots of a part's and a customer's pictures (none: the game gives it no
        /// pictures to show), and its close button.
        /// </summary>
        static GameObject PartsInfoDialog()
        {
            PartsInfoView view = ViewRoot<PartsInfoView>("PartsInfoDialog", typeof(Dialog));
            SetField(view, "_infoViews", new List<GameObject>());
            SetField(view, "_partImages", new List<Image>());
            SetField(view, "_customerImages", new List<Image>());
            Button(view, "CloseButton", view.OnClosePressed);
            return view.gameObject;
        }
    }
}
