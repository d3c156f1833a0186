using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.UI;

namespace Belsavel.Player
{
    /// <summary>
    /// The views of the items on the board (no art): the permit dialogs, the edit bar of a placed item and its store and
    /// sell dialogs, the tooltips, a building's progress slider and its bubble once built, the container dialog and its
    /// cells, the locked land's dialogs, the road dialogs, the HUD's storage, permit, road and container buttons, and the
    /// ground that roads are laid on.
    /// </summary>
    public static partial class Scenes
    {
        static partial void AddBoardHUD(HUDView hud)
        {
            // The HUD's buttons of the road and container edit modes: the road info, and the confirm that leaves the mode.
            Button(hud, "RoadEditModeInfoButton", hud.OnRoadEditModeInfoButtonPressed);
            Button(hud, "RoadEditModeConfirmButton", hud.OnRoadEditModeConfirmButtonPressed);
            Button(hud, "ContainerModeConfirmButton", hud.OnContainerModeConfirmButtonPressed);
        }

        static partial void AddBoard()
        {
            // The land's ground, where a tap in the road edit mode lays a road; just under the camera's plane, which the
            // presses on empty land reach first.
            var ground = new GameObject("Ground");
            ground.layer = LayerMask.NameToLayer("Ground");
            ground.transform.position = new Vector3(0f, -0.01f, 0f);
            ground.AddComponent<BoxCollider>().size = new Vector3(10000f, 0f, 10000f);
        }

        static partial void RegisterBoard()
        {
            Prefab("PermitSpendConfirmDialog", PermitSpendConfirmDialog);
            Prefab("PermitNeededDialog", PermitNeededDialog);
            Prefab("ItemEditView", ItemEditView);
            Prefab("ConfirmStoreDialog", ConfirmStoreDialog);
            Prefab("ConfirmSellDialog", ConfirmSellDialog);
            Prefab("FloatingText", FloatingText);
            Prefab("OnBoardItemTooltip", OnBoardItemTooltip);
            Prefab("ItemInfoTooltip", ItemInfoTooltip);
            Prefab("BuildingProgressSlider", BuildingProgressSlider);
            Prefab("ContainerDialog", ContainerDialog);
            Prefab("ContainerInfoView", ContainerInfoView);
            Prefab("POILockedDialog", POILockedDialog);
            Prefab("DiscoverableLocationLockedDialog", DiscoverableLocationLockedDialog);
            Prefab("DisconnectedRoadsDialog", DisconnectedRoadsDialog);
            Prefab("RoadConnectionInfoDialog", RoadConnectionInfoDialog);
            Prefab("ConfirmExitEditModeDialog", ConfirmExitEditModeDialog);
            // The bubble over a building whose construction is done, by the name the content gives its state (no art), with
            // the collider it is tapped by.
            Prefab("CTAAppCellBuildingReadyToFinishStateMachineBehaviour",
                () => new GameObject("CTAAppCellBuildingReadyToFinishStateMachineBehaviour", typeof(BoxCollider)));
            // A cell of the container dialog, one for each slot it shows.
            Prefab("ContainerCell", ContainerCell);
            // What flies (its tweens are the ones it adds itself, no art): a building into the container it moves into,
            // over the board; a craft's finished or sped-up item into the crafting dialog's queue.
            Prefab("BuildingFlyingObject", () => new GameObject("BuildingFlyingObject", typeof(RectTransform), typeof(ReusableView), typeof(FlyingWorldObjectView)));
            Prefab("CraftingFlyingReward", () => new GameObject("CraftingFlyingReward", typeof(RectTransform), typeof(ReusableView), typeof(FlyingUIObjectView)));
        }

        /// <summary>
        /// Asks before a business is bought with an all-purpose permit; closed, it buys nothing.
        /// </summary>
        static GameObject PermitSpendConfirmDialog()
        {
            var view = View<PermitSpendConfirmView>("PermitSpendConfirmDialog", typeof(Dialog));
            Button(view, "ConfirmButton", view.OnConfirmButtonPressed);
            Button(view, "CloseButton", view.GetComponent<Dialog>().Hide);
            return view.gameObject;
        }

        /// <summary>
        /// Tells that a business needs a permit the player lacks; its button goes to the orders that earn one.
        /// </summary>
        static GameObject PermitNeededDialog()
        {
            var view = View<PermitNeededView>("PermitNeededDialog", typeof(Dialog));
            Button(view, "FillOrderButton", view.OnFillOrderButtonPressed);
            return view.gameObject;
        }

        /// <summary>
        /// The bar over a placed item in its edit mode: rotate, store, sell, info, cancel and confirm.
        /// </summary>
        static GameObject ItemEditView()
        {
            var view = View<ItemEditView>("ItemEditView", typeof(ReusableView));
            Button(view, "_storeButton", view.StoreTapped);
            Button(view, "_rotateButton", view.RotateTapped);
            Button(view, "_sellButton", view.SellTapped);
            Button(view, "_infoButton", view.InfoTapped);
            Button(view, "_confirmButton", view.ConfirmTapped);
            Button(view, "CancelButton", view.CancelTapped);
            return view.gameObject;
        }

        static GameObject ConfirmStoreDialog()
        {
            var view = View<ConfirmStoreView>("ConfirmStoreDialog", typeof(Dialog));
            Button(view, "ConfirmButton", view.OnConfirmPressed);
            Button(view, "CloseButton", view.OnClosePressed);
            return view.gameObject;
        }

        static GameObject ConfirmSellDialog()
        {
            var view = View<ConfirmSellView>("ConfirmSellDialog", typeof(Dialog));
            Picture(view.GetComponentInChildren<UI3DImage>(true));
            Button(view, "ConfirmButton", view.OnConfirmPressed);
            Button(view, "CloseButton", view.OnClosePressed);
            return view.gameObject;
        }

        /// <summary>
        /// The floating text of a stored item or a refusal: its label, image and the tween it rises by.
        /// </summary>
        static GameObject FloatingText()
        {
            return View<FloatingTextView>("FloatingText", typeof(ReusableView)).gameObject;
        }

        /// <summary>
        /// The name, population and mastery of a building tapped on the board: the figures and the flavour text under the
        /// holder shown for a house, a civic building, a landmark or a decoration.
        /// </summary>
        static GameObject OnBoardItemTooltip()
        {
            var view = View<OnBoardItemTooltipView>("OnBoardItemTooltip", typeof(ReusableView));
            Under(view, "_populationHolder", "_populationCountLabel");
            Under(view, "_masteryStarHolder", "_masteryStarCountLabel");
            Under(view, "_populationMasteryStarHolder", "_populationHolder", "_masteryStarHolder", "_flavorLabel");
            return view.gameObject;
        }

        /// <summary>
        /// What an item of the shop or the edit bars is: its kind's figures, each under the holder shown for its kind (a
        /// business's or an industry's name under the industry's header in place of the plain name), and why it is locked.
        /// </summary>
        static GameObject ItemInfoTooltip()
        {
            var view = View<ItemInfoTooltipView>("ItemInfoTooltip", typeof(Tooltip));
            Under(view, "_nameHolder", "_nameLabel");
            Under(view, "_houseHolder", "_housePopulationCountLabel");
            Under(view, "_businessIndustryHolder", "_businessIndustryLabel", "_businessIndustryImage");
            Under(view, "_businessMasteryHolder", "_businessMasteryCountLabel");
            Under(view, "_businessOwnedHolder", "_businessOwnedCountLabel");
            Under(view, "_businessHolder", "_businessDailyRevenueLabel", "_businessMasteryHolder", "_businessOwnedHolder");
            Under(view, "_industryNameHolder", "_industryHeaderImage", "_industryNameLabel");
            Under(view, "_industryOwnedHolder", "_industryOwnedCountLabel");
            Under(view, "_industryHolder", "_industryOwnedHolder");
            Under(view, "_civicPopulationHolder", "_civicPopulationCountLabel");
            Under(view, "_civicMasteryHolder", "_civicMasteryCountLabel");
            Under(view, "_civicHolder", "_civicPopulationHolder", "_civicMasteryHolder");
            Under(view, "_houseContainerPopulationHolder", "_houseContainerPopulationCountLabel");
            Under(view, "_houseContainerPopulationBonusHolder", "_houseContainerPopulationBonusLabel");
            Under(view, "_houseContainerHolder", "_houseContainerPopulationHolder", "_houseContainerPopulationBonusHolder",
                "_houseContainerSlotsLabel", "_houseContainerMaxSlotsLabel");
            Under(view, "_businessContainerIncomeCountHolder", "_businessContainerIncomeCountLabel");
            Under(view, "_businessContainerIncomeBonusHolder", "_businessContainerIncomeBonusLabel");
            Under(view, "_businessContainerHolder", "_businessContainerIncomeCountHolder", "_businessContainerIncomeBonusHolder",
                "_businessContainerSlotsLabel", "_businessContainerMaxSlotsLabel");
            Under(view, "_lockedHolder", "_lockedReasonLabel", "_lockedReasonImage");
            return view.gameObject;
        }

        /// <summary>
        /// The progress of a building under construction, with its speed-up for gems and its population (under the row
        /// shown when it adds any).
        /// </summary>
        static GameObject BuildingProgressSlider()
        {
            var view = View<AppCellBuildingProgressView>("BuildingProgressSlider", typeof(ReusableView));
            Picture(view.GetComponentInChildren<UI3DImage>(true));
            Under(view, "_populationView", "_populationText");
            Button(view, "_speedUpButton", view.OnSpeedUpTapped);
            Button(view, "_quickServeButton", view.OnQuickServeTapped);
            return view.gameObject;
        }

        /// <summary>
        /// A container's slots (a list of cells), its slot unlock and the purchase of the parts it misses (each button under
        /// the view shown for it, the missing parts' cost under theirs), and its arrows to the other containers.
        /// </summary>
        static GameObject ContainerDialog()
        {
            var view = ViewRoot<ContainerView>("ContainerDialog", typeof(ReusableView));
            view.gameObject.SetActive(true);
            SetChildFields(view, "_canvasGroup", "_upgradeView", "_buyMissingPartsView", "_partsContainer", "_arrowsView", "_buyMissingPartsCostText");
            // The slots scroll, back to the top for each container and to a slot once it is unlocked.
            var slots = new GameObject("_collectionView", typeof(RectTransform), typeof(ScrollRect), typeof(ScrollSpatialHandler), typeof(CollectionView));
            slots.transform.SetParent(view.transform, false);
            SetField(view, "_collectionView", slots.GetComponent<CollectionView>());
            Button(view, "UnlockSlotButton", view.OnUnlockSlotTapped);
            Button(view, "BuyAllButton", view.OnBuyAllTapped);
            Button(view, "PreviousButton", view.OnPreviousTapped);
            Button(view, "NextButton", view.OnNextTapped);
            Under(view, "_upgradeView", "UnlockSlotButton");
            Under(view, "_buyMissingPartsView", "_buyMissingPartsCostText", "BuyAllButton");
            Under(view, "_arrowsView", "PreviousButton", "NextButton");
            return view.gameObject;
        }

        /// <summary>
        /// The name, capacity, population and mastery of a container tapped on the board, under its normal or its full
        /// view, each figure under its badge.
        /// </summary>
        static GameObject ContainerInfoView()
        {
            var view = View<ContainerTooltipView>("ContainerInfoView", typeof(ReusableView));
            Under(view, "_populationView", "_populationLabel");
            Under(view, "_masteryStarsView", "_masteryStarsLabel");
            Under(view, "_normalView", "_nameLabel", "_capacityLabel");
            Under(view, "_fullPopulationView", "_fullPopulationLabel");
            Under(view, "_fullMasteryStarsView", "_fullMasteryStarsLabel");
            Under(view, "_fullView", "_fullNameLabel", "_fullCapacityLabel");
            return view.gameObject;
        }

        /// <summary>
        /// A slot of the container dialog: the item in it (tapped, taken out; its picture, population and mastery under
        /// the filled view) or the buttons that add items (under the empty view).
        /// </summary>
        static GameObject ContainerCell()
        {
            var view = View<ContainerItemView>("ContainerCell");
            Picture(view.GetComponentInChildren<UI3DImage>(true));
            Button(view, "_filledView", view.FilledViewTapped);
            Button(view, "_addHouseView", view.AddItemsTapped);
            Button(view, "_addBusinessView", view.AddItemsTapped);
            Under(view, "_populationView", "_populationText");
            Under(view, "_masteryStarsView", "_masteryStarsText");
            Under(view, "_filledView", "_populationView", "_masteryStarsView", "_itemImage");
            Under(view, "_emptyView", "_addHouseView", "_addBusinessView");
            return view.gameObject;
        }

        /// <summary>
        /// A point of interest on land not yet expanded: what it gives (each reward under its row, shown when it gives any).
        /// </summary>
        static GameObject POILockedDialog()
        {
            var view = View<POILockedView>("POILockedDialog", typeof(ReusableDialog));
            Picture(view.GetComponentInChildren<UI3DImage>(true));
            Under(view, "_populationRewardContainer", "_populationRewardText");
            Under(view, "_masteryRewardContainer", "_masteryRewardText");
            return view.gameObject;
        }

        static GameObject DiscoverableLocationLockedDialog()
        {
            var view = View<DiscoverableLocationLockedView>("DiscoverableLocationLockedDialog", typeof(ReusableDialog));
            Picture(view.GetComponentInChildren<UI3DImage>(true));
            Under(view, "_populationRewardContainer", "_populationRewardText");
            Under(view, "_masteryRewardContainer", "_masteryRewardText");
            return view.gameObject;
        }

        /// <summary>
        /// The roads that reach neither the train station nor the buildings, and the road edit mode's confirm and cancel.
        /// </summary>
        static GameObject DisconnectedRoadsDialog()
        {
            var view = View<DisconnectedRoadsView>("DisconnectedRoadsDialog", typeof(Dialog));
            Button(view, "_editConfirmButton", view.OnConfirmEditTapped);
            Button(view, "_editCancelButton", view.OnCancelEditTapped);
            Button(view, "_beginEditButton", view.OnBeginEditTapped);
            return view.gameObject;
        }

        static GameObject RoadConnectionInfoDialog()
        {
            var view = View<RoadEditInfoView>("RoadConnectionInfoDialog", typeof(Dialog));
            Button(view, "ConfirmButton", view.OnConfirmPressed);
            Button(view, "CloseButton", view.OnClosePressed);
            return view.gameObject;
        }

        static GameObject ConfirmExitEditModeDialog()
        {
            var view = View<ConfirmEditView>("ConfirmExitEditModeDialog", typeof(Dialog));
            Button(view, "ConfirmButton", view.OnConfirmPressed);
            Button(view, "CloseButton", view.OnClosePressed);
            return view.gameObject;
        }
    }
}
