using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Game;
using Belsavel.UI;

namespace Belsavel.Player
{
    /// <summary>
    /// Orders and businesses, the city hall, repairs and timed order sets: their views, the cells of their lists and
    /// the city hall's animator controller (no art).
    /// </summary>
    public static partial class Scenes
    {
        // Loaded by these names by the city hall's, the boardwalk's and a repair order set's cell behaviours.
        const string kCityHallStateMachine = "CityHallStateMachine";
        const string kTimedOrderSetStateMachine = "TimedOrderSetStateMachine";
        const string kRepairOrderSetStateMachine = "RepairOrderSetStateMachine";
        // The containers of the boardwalk's reward balloons.
        const int kBoardwalkBalloons = 3;
        // The pages of the boardwalk's recap.
        static readonly string[] kBoardwalkRecapPages = { "BoardwalkTutorialRecapPage1", "BoardwalkTutorialRecapPage2", "BoardwalkTutorialRecapPage3" };
        static readonly string[] kOrdersCTAStates = { "BusinessOrderReadyToDeliver", "CityHallReadyToCollectStateMachineBehaviour",
            "CityHallUpgradeReadyStateMachineBehaviour", "CityHallUpgradeCompleteStateMachineBehaviour", "RawGoodsUpgradeAvailable",
            "RepairOrderSetIdle", "RepairOrderSetReadyToDeliver", "RepairOrderSetReadyToDeliverPartial" };

        static partial void RegisterOrders()
        {
            RegisterOrdersViews();
            // The city hall's animator controller: idle, and from there ready to collect its revenue, ready to upgrade
            // or its upgrade complete while the state's flag is set.
            EngineResources.Register(kCityHallStateMachine, () =>
            {
                var cityHall = new RuntimeAnimatorController();
                cityHall.AddPath("Base Layer.Idle", ScriptableObject.CreateInstance<CityHallIdleStateMachineBehaviour>());
                FlagState(cityHall, "ReadyToCollect", ScriptableObject.CreateInstance<CityHallReadyToCollectStateMachineBehaviour>());
                FlagState(cityHall, "UpgradeReady", ScriptableObject.CreateInstance<CityHallUpgradeReadyStateMachineBehaviour>());
                FlagState(cityHall, "UpgradeComplete", ScriptableObject.CreateInstance<CityHallUpgradeCompleteStateMachineBehaviour>());
                return cityHall;
            });

            // A repair order set's animator controller: configured, it is idle, and from there locked or ready to deliver
            // (in full or in part) while the state's flag is set.
            EngineResources.Register(kRepairOrderSetStateMachine, () =>
            {
                var repair = new RuntimeAnimatorController();
                repair.AddPath("Base Layer.Unconfigured");
                repair.AddPath("Base Layer.Idle", ScriptableObject.CreateInstance<RepairOrderSetIdleStateMachineBehaviour>());
                repair.AddParameter("Configured", AnimatorControllerParameterType.Bool);
                repair.AddTransition("Base Layer.Unconfigured", "Base Layer.Idle", "Configured");
                FlagState(repair, "IsLocked", ScriptableObject.CreateInstance<RepairOrderSetLockedStateMachineBehaviour>());
                FlagState(repair, "ReadyToDeliver", ScriptableObject.CreateInstance<RepairOrderSetReadyToDeliverStateMachineBehaviour>());
                FlagState(repair, "ReadyToDeliverPartial", ScriptableObject.CreateInstance<RepairOrderSetReadyToDeliverPartialStateMachineBehaviour>());
                // Its last stage completed, its construction is complete: from any state it enters delete, where the
                // cell is upgraded.
                repair.AddParameter("constructionComplete", AnimatorControllerParameterType.Bool);
                repair.AddPath("Base Layer.delete");
                repair.AddTransition(null, "Base Layer.delete", "constructionComplete");
                return repair;
            });

            // The boardwalk's animator controller: one state, whose behaviour tells the boardwalk it is entered.
            EngineResources.Register(kTimedOrderSetStateMachine, () =>
            {
                var boardwalk = new RuntimeAnimatorController();
                boardwalk.AddPath("Base Layer.Idle", ScriptableObject.CreateInstance<AppTimedOrderSetStateMachineBehaviour>());
                return boardwalk;
            });
        }

        /// <summary>
        /// A state of an animator controller entered from idle while its flag (of the state's name) is set, and left for
        /// idle once it is not.
        /// </summary>
        static void FlagState(RuntimeAnimatorController controller, string flag, StateMachineBehaviour behaviour)
        {
            controller.AddParameter(flag, AnimatorControllerParameterType.Bool);
            controller.AddPath("Base Layer." + flag, behaviour);
            controller.AddTransition("Base Layer.Idle", "Base Layer." + flag, flag);
            controller.AddTransition("Base Layer." + flag, "Base Layer.Idle", flag, 0f);
        }

        static partial void AddOrdersHUD(HUDView hud)
        {
            // The HUD's city hall button.
            Button(hud, "CityHallButton", hud.OnCityHallButtonPressed);
        }

        static void RegisterOrdersViews()
        {
            Prefab("CityHallDialog", CityHallDialog);
            // The city hall's next level: what it asks for, the tooltip of a requirement, and the level reached with
            // a cell for each item it unlocks or grants.
            Prefab("CityHallUpgradeInfoDialog", () =>
            {
                var upgradeInfo = View<CityHallUpgradeInfoView>("CityHallUpgradeInfoDialog", typeof(ReusableDialog));
                Button(upgradeInfo, "GetHousesButton", upgradeInfo.OnGetHousesPressed);
                Button(upgradeInfo, "CompleteOrdersButton", upgradeInfo.OnCompleteOrdersPressed);
                Button(upgradeInfo, "CloseButton", upgradeInfo.OnClosePressed);
                return upgradeInfo.gameObject;
            });
            Prefab("CityHallTooltip", () => View<CityHallInfoTooltipView>("CityHallTooltip", typeof(Tooltip)).gameObject);
            Prefab("CityHallUpgradeCompleteDialog", () =>
            {
                var levelUp = View<CityHallLevelUpView>("CityHallUpgradeCompleteDialog", typeof(Popup));
                Button(levelUp, "CloseButton", levelUp.OnClosePressed);
                return levelUp.gameObject;
            });
            Prefab("CityHallLevelUpItemCell", () =>
            {
                var unlocked = View<CityHallLevelUpItemView>("CityHallLevelUpItemCell");
                Picture(unlocked.ItemImageTransform.GetComponent<UI3DImage>());
                Button(unlocked, "_goButton", unlocked.OnCellTapped);
                return unlocked.gameObject;
            });
            // The slider that tells of the city hall's revenue collected.
            Prefab("RevenueCollectionSlider", () => View<RevenueCollectionView>("RevenueCollectionSlider", typeof(ReusableView)).gameObject);
            // A business's order board, with the cells of its goods and rewards, the tooltip of a good, the dialog
            // that discards the order, and what flies from it once delivered (its image, tweens and canvas group are
            // the ones it adds itself).
            Prefab("OrderBoardDialog", OrderBoardDialog);
            Prefab("OrderBoardRequiredItem", OrderBoardRequiredItem);
            Prefab("OrderBoardRewardView", OrderBoardRewardView);
            foreach (string flying in new[] { "OrderBoardRequiredItemFlyingObject", "OrderBoardMasteryStarFlyingObject",
                                              "FloatingTextHUDFlyingObject", "PermitEarnedFlyingObject" })
            {
                Prefab(flying, () => new GameObject(flying, typeof(RectTransform), typeof(ReusableView), typeof(FlyingUIObjectView)));
            }
            Prefab("OrderBoardRequiredItemTooltip", () => View<OrderBoardItemTooltipView>("OrderBoardRequiredItemTooltip", typeof(Tooltip)).gameObject);
            // The slider that tells how full a storage is as an order's rewards fly to it.
            Prefab("StorageSlider", () =>
            {
                var slider = View<StorageSliderView>("StorageSlider", typeof(ReusableView));
                Picture(slider.GetComponentInChildren<UI3DImage>(true));
                Button(slider, "CloseButton", slider.OnCloseSlider);
                return slider.gameObject;
            });
            // The reward of a business's mastery star: the permit it earned, flying to the HUD's.
            Prefab("MasteredBusinessRewardDialog", () =>
            {
                var mastery = View<MasteredBusinessRewardView>("MasteredBusinessRewardDialog", typeof(Dialog), typeof(AnimatorStateMachineAdapter));
                Button(mastery, "CollectButton", mastery.OnPermitCollectButtonTapped);
                Button(mastery, "CloseButton", mastery.OnCloseButtonTapped);
                // The count of the boxes left under its badge, the badge and the large box under the boxes' container
                // (hidden as the permit shows).
                Under(mastery, "mysteryBoxQuantityContainer", "mysteryBoxQuantityLabel");
                Under(mastery, "mysteryBoxContainer", "mysteryBoxQuantityContainer", "largeBoxContainer");
                return mastery.gameObject;
            });
            Prefab("OrderBoardDeleteConfirmDialog", () =>
            {
                var discard = View<OrderBoardDeleteConfirmView>("OrderBoardDeleteConfirmDialog", typeof(Dialog));
                Button(discard, "DeleteButton", discard.OnDeleteOrderButtonPressed);
                Button(discard, "CloseButton", discard.GetComponent<Dialog>().Hide);
                return discard.gameObject;
            });
            // The boardwalk's timed order set, with a cell for each order and each order waiting out the cooldown; the
            // dialogs of an order set sent, of a fresh set asked for, and the reminder of a set about to end.
            Prefab("BoardwalkDialog", BoardwalkDialog);
            Prefab("BoardwalkOrderCell", () =>
            {
                var order = View<TimedOrderSetItemView>("BoardwalkOrderCell");
                Button(order, "_makeButton", order.OnMakePressed);
                Button(order, "_collectButton", order.OnCollectPressed);
                Button(order, "BuyButton", order.OnBuyPressed);
                Button(order, "DeliverButton", order.OnDeliverPressed);
                return order.gameObject;
            });
            Prefab("BoardwalkCooldownCell", () => View<TimedOrderSetCooldownItemView>("BoardwalkCooldownCell").gameObject);
            Prefab("BoardwalkOrderCompleteDialog", () =>
            {
                var sent = View<TimedOrderSetOrderCompleteView>("BoardwalkOrderCompleteDialog", typeof(Dialog));
                Button(sent, "ContinueButton", sent.OnContinuePressed);
                return sent.gameObject;
            });
            // The rewards of a set sent: a balloon for each share of its tickets, popped to collect it (asked for before the
            // dialog shows: from the pool the content's preload map fills, else loaded as the dialog shows).
            Prefab("BoardwalkRewardDialog", BoardwalkRewardDialog);
            Prefab("BoardwalkRewardBalloon", () =>
            {
                var balloon = View<TimedOrderSetRewardItemView>("BoardwalkRewardBalloon");
                Button(balloon, "BalloonButton", balloon.OnBalloonPressed);
                Under(balloon, "_rewardContainer", "_rewardImage", "_rewardAmountLabel");
                return balloon.gameObject;
            });
            Prefab("BoardwalkRefreshConfirmDialog", () =>
            {
                var refresh = View<TimedOrderSetRefreshConfirmView>("BoardwalkRefreshConfirmDialog", typeof(Dialog));
                Button(refresh, "ConfirmButton", refresh.OnConfirmPressed);
                Button(refresh, "CancelButton", refresh.OnCancelPressed);
                return refresh.gameObject;
            });
            Prefab("BoardwalkReminderToaster", () =>
            {
                var reminder = View<TimedOrderSetReminderView>("BoardwalkReminderToaster", typeof(Dialog));
                Button(reminder, "ActionButton", reminder.OnActionPressed);
                Button(reminder, "CloseButton", reminder.OnClosePressed);
                return reminder.gameObject;
            });
            // The boardwalk's recap (its info button): a slideshow of its pages (bare, no art), the button that closes it
            // and, where the pages are only gone forward, the full-screen button that turns them.
            Prefab("BoardwalkTutorialRecapDialog", () =>
            {
                var recap = View<TimedOrderSetTutorialView>("BoardwalkTutorialRecapDialog", typeof(ReusableDialog));
                var slideshow = recap.transform.Find("_slideshow").GetComponent<Slideshow>();
                SetChildFields(slideshow, "_leftButton", "_rightButton", "_slideContainer");
                SetField(slideshow, "_slidePrefabs", kBoardwalkRecapPages);
                slideshow.OnIndexChanged = new Slideshow.OnIndexChangedEvent();
                slideshow.OnIndexChanged.AddPersistentListener(recap.HandleSlideshowIndexChanged);
                Button(recap.transform.Find("_buttonContainer"), "CloseButton", recap.GetComponent<ReusableDialog>().Hide);
                Button(recap, "_fullScreenButton", slideshow.Next);
                return recap.gameObject;
            });
            foreach (string page in kBoardwalkRecapPages)
            {
                Prefab(page, () => new GameObject(page, typeof(RectTransform)));
            }
            // A repair order set (the bridge's): its stages and orders, the slider of the goods it repeats, the info and
            // stage-complete dialogs.
            Prefab("RepairOrderSetDialog", () =>
            {
                var orderSet = View<RepairOrderSetView>("RepairOrderSetDialog", typeof(ReusableDialog));
                Button(orderSet, "_completeStageButton", orderSet.OnCompleteStageButtonPressed);
                Button(orderSet, "_completeStageGemButton", orderSet.OnCompleteStageGemButtonPressed);
                Button(orderSet, "_repeatableItemGemButton", orderSet.OnRepeatableItemGemButtonPressed);
                // The planks' cost, hidden with their button once they are bought, the button and its label with the
                // purchase's container, the planks held with their count's, the stage's gem cost with its button.
                Under(orderSet, "_repeatableItemGemButton", "_repeatableItemGemCost");
                Under(orderSet, "_repeatableItemContainer", "_repeatableItemGemButton", "_repeatableItemLabel");
                Under(orderSet, "_repeatableItemCountContainer", "_repeatableItemCount");
                Under(orderSet, "_completeStageGemButton", "_completeStageGemCost");
                Button(orderSet, "InfoButton", orderSet.OnInfoButtonPressd);
                Button(orderSet, "CloseButton", orderSet.OnCloseButtonPressed);
                return orderSet.gameObject;
            });
            foreach (string cell in new[] { "RepairOrderSetLargeOrderCell", "RepairOrderSetSmallOrderCell" })
            {
                Prefab(cell, () =>
                {
                    var order = View<RepairOrderSetOrderView>(cell);
                    Button(order, "DeliverButton", order.OnDeliverButtonPressed);
                    Button(order, "GemButton", order.OnGemButtonPressed);
                    Button(order, "MakeButton", order.OnMakeButtonPressed);
                    Button(order, "CollectButton", order.OnCollectButtonPressed);
                    // Each button under the state's container that shows it (the gem cost with its button), the locked
                    // item's picture under the locked one.
                    Under(order, "GemButton", "_gemCostLabel");
                    Under(order, "_makeButtonContainer", "MakeButton");
                    Under(order, "_collectButtonContainer", "CollectButton");
                    Under(order, "_inProgressContainer", "GemButton", "_makeButtonContainer", "_collectButtonContainer");
                    Under(order, "_readyToDeliverContainer", "DeliverButton");
                    Under(order, "_lockedContainer", "_lockedItemImage");
                    return order.gameObject;
                });
            }
            Prefab("RepairOrderSetStageCell", () =>
            {
                var stage = View<RepairOrderSetStageView>("RepairOrderSetStageCell");
                Button(stage, "TooltipButton", stage.OnTooltipButtonPressed);
                stage.GetComponentInChildren<Toggle>(true).onValueChanged.AddPersistentListener(stage.OnToggleValueChanged);
                Under(stage, "_repeatableItemContainer", "_repeatableItemSlider");
                return stage.gameObject;
            });
            Prefab("RepairOrderSetSlider", () =>
            {
                var slider = View<RepairOrderSetRepeatableItemSliderView>("RepairOrderSetSlider", typeof(ReusableView));
                Button(slider, "SliderButton", slider.OnSliderPressed);
                return slider.gameObject;
            });
            Prefab("RepairOrderSetInfoDialog", () =>
            {
                var info = View<RepairOrderSetInfoView>("RepairOrderSetInfoDialog", typeof(ReusableDialog));
                Picture(info.GetComponentInChildren<UI3DImage>(true));
                Under(info, "_lockedContainer", "_unlockLabel");
                return info.gameObject;
            });
            Prefab("RepairOrderSetStageCompleteDialog", () =>
            {
                // Its button closes it, and the stage is completed as it is dismissed.
                var stageComplete = View<RepairOrderSetStageCompleteView>("RepairOrderSetStageCompleteDialog", typeof(Dialog));
                Button(stageComplete, "ContinueButton", stageComplete.GetComponent<Dialog>().Hide);
                return stageComplete.gameObject;
            });
            // A landmark's repair, with a cell for each part it takes (PartsNeededItemNoButtonsCell, Scenes.Crafting).
            Prefab("UpgradePOIDialog", () =>
            {
                var repair = View<LocationConstructionView>("UpgradePOIDialog", typeof(Dialog));
                Picture(repair.GetComponentInChildren<UI3DImage>(true));
                Button(repair, "RepairButton", repair.OnRepairTapped);
                Button(repair, "BuyAllButton", repair.OnBuyAllTapped);
                Button(repair, "CloseButton", repair.GetComponent<Dialog>().Hide);
                // Each reward's text under its container (hidden where the repair gives none), each button under its
                // container, the buy-all cost with its button.
                Under(repair, "_populationRewardContainer", "_populationRewardText");
                Under(repair, "_masteryRewardContainer", "_masteryRewardText");
                Under(repair, "_repairNowButtonContainer", "RepairButton");
                Under(repair, "_buyAllButtonContainer", "BuyAllButton", "_buyAllCostText");
                return repair.gameObject;
            });
            // The bubbles over the businesses, the city hall and the repairs, by the names the content gives their
            // states (no art): the collider it is tapped by, floating over the cell's first tile.
            foreach (string state in kOrdersCTAStates)
            {
                Prefab("CTA" + state, () =>
                {
                    var bubble = new GameObject("CTA" + state, typeof(BoxCollider));
                    bubble.transform.localPosition = new Vector3(0.5f, 1.5f, 0.5f);
                    return bubble;
                });
            }
        }

        /// <summary>
        /// The city hall: its details, the next level's requirements and unlocked items, the upgrade's buttons.
        /// </summary>
        static GameObject CityHallDialog()
        {
            var view = View<CityHallView>("CityHallDialog", typeof(ReusableDialog));
            Button(view, "_buyUpgradeButton", view.OnBuyUpgradePressed);
            Button(view, "_upgradeUnavailableButton", view.OnUpgradeInfoPressed);
            Button(view, "SpeedupButton", view.OnSpeedupPressed);
            Button(view, "CloseButton", view.OnClosePressed);
            // The requirements' bars, tapped for their tooltips.
            Button(view, "PopulationProgressButton", view.OnPopulationProgressPressed);
            Button(view, "MasteryProgressButton", view.OnMasteryProgressPressed);
            // Each text, bar and button under the panel that shows it, hidden with it: the cost with its button, a
            // requirement with its row (hidden where the next level asks none), the upgrade's with the panel of the
            // upgrade available or in progress (both hidden at the top level).
            Under(view, "_buyUpgradeButton", "_coinRequirementText");
            Under(view, "_upgradeUnavailableButton", "_coinRequirementUnavailableText");
            Under(view, "_populationView", "_populationRequirementText", "_populationRequirementSlider", "PopulationProgressButton");
            Under(view, "_masteryStarsView", "_masteryRequirementText", "_masteryRequirementSlider", "MasteryProgressButton");
            Under(view, "_upgradeAvailableView", "_buyUpgradeButton", "_upgradeUnavailableButton", "_populationView", "_masteryStarsView");
            Under(view, "_upgradeInProgressView", "_upgradeProgressText", "_upgradeProgressSlider", "_upgradeSpeedupText", "SpeedupButton");
            // The next collection's revenue, its countdown and the ready text with the timer's panel.
            Under(view, "_timerView", "_nextCollectionRevenueText", "_timerToCollection", "_collectionReadyText");
            // The next level's items: a list that scrolls to its first.
            SetChildFields(view.UnlockedItemsView, "_collectionView");
            view.UnlockedItemsView.transform.Find("_collectionView").gameObject.AddComponent<ScrollSpatialHandler>();
            return view.gameObject;
        }

        /// <summary>
        /// The boardwalk: its order and cooldown lists (each a collection view), its timers and buttons.
        /// </summary>
        static GameObject BoardwalkDialog()
        {
            var view = View<TimedOrderSetView>("BoardwalkDialog", typeof(ReusableDialog));
            foreach (string list in new[] { "_itemCollectionView", "_cooldownItemCollectionView" })
            {
                var orders = view.transform.Find(list).GetComponent<TimedOrderSetItemCollectionView>();
                SetChildFields(orders, "_layout");
                SetField(orders, "_collectionView", orders.gameObject.AddComponent<CollectionView>());
            }
            Button(view, "_deliverButton", view.OnSendOrdersPressed);
            Button(view, "_buyAllButton", view.OnBuyAllPressed);
            Button(view, "_refreshButton", view.OnRefreshOrdersPressed);
            Button(view, "_speedUpCooldown", view.OnSpeedUpCooldownPressed);
            Button(view, "CloseButton", view.OnClosePressed);
            Button(view, "InfoButton", view.OnInfoPressed);
            Button(view, "PrizesButton", view.OnSeePrizesPressed);
            // Each cost under its button, the reward's quantity under the container of the set or of the cooldown
            // that shows it, the timer's text under its container.
            Under(view, "_buyAllButton", "_buyAllCostLabel");
            Under(view, "_speedUpCooldown", "_cooldownCostLabel");
            Under(view, "_rewardContainer", "_rewardQuantityLabel");
            Under(view, "_cooldownContainer", "_cooldownRewardQuantityLabel");
            Under(view, "_timerContainer", "_timerLabel");
            return view.gameObject;
        }

        /// <summary>
        /// The boardwalk's rewards: a container for each balloon (as many as the content's balloon schedule gives a
        /// reward tier), their colours, the states before and after they are collected, its buttons.
        /// </summary>
        static GameObject BoardwalkRewardDialog()
        {
            var view = View<TimedOrderSetRewardView>("BoardwalkRewardDialog", typeof(Dialog));
            SetField(view, "_rewardContainers", Enumerable.Range(0, kBoardwalkBalloons).Select(i =>
            {
                var container = new GameObject("RewardContainer", typeof(RectTransform));
                container.transform.SetParent(view.transform.Find("_collectContainer"), false);
                return container;
            }).ToArray());
            SetField(view, "_balloonColors", new[] { Color.red, Color.yellow, Color.blue });
            Button(view, "CloseButton", view.OnClosePressed);
            Button(view, "GoToLandmarksButton", view.OnGoToLandmarksPressed);
            // The tickets earned and the way to the landmarks, shown once the balloons are collected.
            Under(view, "_postCollectContainer", "_ticketsEarnedLabel", "GoToLandmarksButton");
            return view.gameObject;
        }

        /// <summary>
        /// A business's order board: its stars, containers and buttons. It shows and hides through its animator
        /// (AnimatorShowHideDelegate), whose Deliver and Mastery states it waits on as it delivers (each left on the
        /// next frame): hidden as a delivery ends and again as the business is deselected, it is put away once.
        /// </summary>
        static GameObject OrderBoardDialog()
        {
            var view = ViewRoot<OrderBoardView>("OrderBoardDialog", typeof(ReusableView));
            ShowHideAnimator(view.gameObject, "Deliver", "Mastery");
            view.gameObject.AddComponent<AnimatorShowHideDelegate>();
            SetAllChildFields(view);
            view.gameObject.SetActive(true);
            SetField(view, "_masteryStars", Enumerable.Range(0, 3).Select(i => new GameObject("Star", typeof(RectTransform), typeof(Image)).GetComponent<Image>()).ToArray());
            foreach (Image star in (Image[])typeof(OrderBoardView).GetField("_masteryStars", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view))
            {
                star.transform.SetParent(view.transform, false);
            }
            Button(view, "_deliverButton", view.OnDeliverOrderButtonPressed);
            Button(view, "_missingIngredientsButton", view.OnDeliverNowButtonPressed);
            Button(view, "_refreshButton", view.OnDeleteOrderButtonPressed);
            Button(view, "_speedUpButton", view.OnSpeedUpOrderButtonPressed);
            Button(view, "_nextButton", view.OnNextButtonPressed);
            Button(view, "_prevButton", view.OnPrevButtonPressed);
            // Each cost under its button, the order's buttons under the normal state's container and the countdown
            // with its speed-up under the refreshing one's, the crates' count and the event's badge under theirs.
            Under(view, "_missingIngredientsButton", "_missingIngredientCostLabel");
            Under(view, "_speedUpButton", "_speedUpCostLabel");
            Under(view, "_normalContainer", "_deliverButton", "_missingIngredientsButton", "_buttonContainer", "_refreshButton");
            Under(view, "_refreshingContainer", "_refreshTimeLabel", "_speedUpButton");
            Under(view, "_mysteryCrateContainer", "_mysteryCrateCountLabel");
            Under(view, "_worldEventContainer", "_worldEventResourceImage", "_worldEventLabel");
            return view.gameObject;
        }

        /// <summary>
        /// A good an order asks for: its picture, states and buttons (the tooltip, get more, collect).
        /// </summary>
        static GameObject OrderBoardRequiredItem()
        {
            var view = View<OrderBoardRequiredItemView>("OrderBoardRequiredItem");
            Button(view, "_tooltipButton", view.OnButtonPressed);
            Button(view, "GetMoreButton", view.OnGetMorePressed);
            Button(view, "_collectButton", view.OnCollectPressed);
            // Each count and the get more and collect buttons under the state's container that shows them, hidden with it.
            Under(view, "_completeContainer", "_completeQuantity");
            Under(view, "_inProgressContainer", "_inProgressQuantity");
            Under(view, "_getMoreContainer", "GetMoreButton");
            Under(view, "_collectContainer", "_collectButton");
            return view.gameObject;
        }

        /// <summary>
        /// A reward of an order: its amount and the item's picture (its model's loader and images).
        /// </summary>
        static GameObject OrderBoardRewardView()
        {
            var view = View<RewardView>("OrderBoardRewardView");
            Picture(view.GetComponentInChildren<UI3DImage>(true));
            return view.gameObject;
        }
    }
}
