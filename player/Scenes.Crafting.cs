using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Crafting;
using Belsavel.Expansion;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.InputHandling;
using Belsavel.Items;
using Belsavel.UI;

namespace Belsavel.Player
{
    /// <summary>
    /// The views of crafting, raw goods by train, storage and land expansion (no art): the dialogs and sliders these
    /// jobs open, their list cells, and the HUD's storage and raw goods buttons.
    /// </summary>
    public static partial class Scenes
    {
        // The content's factory department (the sawmill's), by the name the factory loads it by.
        const string kDepartment = "entity_1";
        // The slots a factory's queue shows, and the places of its list of crafts (an odd and an even row).
        const int kQueueSlots = 4;
        const int kOddCrafts = 5;
        const int kEvenCrafts = 4;

        // The content's tracks of the train station, each a queue of raw goods, by the names the station loads them by;
        // each stands beside the one before.
        static readonly string[] kTracks = { "entity_2", "TrainTrack2", "TrainTrack3", "TrainTrack4" };

        static partial void RegisterCrafting()
        {
            RegisterCraftingViews();
            // A factory department's animator controller: set up once its state is first known (before then its queue
            // is not), then building, waiting for the tap that finishes it, crafting or idle.
            EngineResources.Register("IndustryDepartmentStateMachine", () =>
            {
                var department = new RuntimeAnimatorController();
                string[] states = { "Building", "NeedsTap", "Crafting", "Idle" };
                foreach (string parameter in states)
                {
                    department.AddParameter(parameter, AnimatorControllerParameterType.Bool);
                }
                department.AddPath("Base Layer.Entry");
                department.AddPath("Base Layer.Setup", ScriptableObject.CreateInstance<IndustryDepartmentSetupStateMachineBehaviour>());
                department.AddPath("Base Layer.Building", ScriptableObject.CreateInstance<IndustryDepartmentBuildingStateMachineBehaviour>());
                department.AddPath("Base Layer.NeedsTap", ScriptableObject.CreateInstance<IndustryDepartmentWaitingTapStateMachineBehaviour>());
                department.AddPath("Base Layer.Crafting", ScriptableObject.CreateInstance<IndustryDepartmentCraftingStateMachineBehaviour>());
                department.AddPath("Base Layer.Idle", ScriptableObject.CreateInstance<IndustryDepartmentStateMachineBehaviour>());
                foreach (string state in states)
                {
                    department.AddTransition("Base Layer.Entry", "Base Layer.Setup", state);
                    department.AddTransition("Base Layer.Setup", "Base Layer." + state, state);
                    foreach (string other in states.Where(other => other != state))
                    {
                        department.AddTransition("Base Layer." + state, "Base Layer." + other, other);
                    }
                }
                return department;
            });

            // A track's animator controller: idle, locked (ready to unlock once it can be), a train on its way, ready to
            // collect.
            EngineResources.Register("RawGoodsEntityStateMachine", () =>
            {
                var track = new RuntimeAnimatorController();
                foreach (string parameter in new[] { "ReadyToCollect", "Locked", "UnlockReady", "Queued" })
                {
                    track.AddParameter(parameter, AnimatorControllerParameterType.Bool);
                }
                track.AddPath("Base Layer.Idle", ScriptableObject.CreateInstance<RawGoodsEntityIdleStateMachineBehaviour>());
                track.AddPath("Base Layer.Locked", ScriptableObject.CreateInstance<RawGoodsEntityLockedStateMachineBehaviour>());
                track.AddPath("Base Layer.UnlockReady", ScriptableObject.CreateInstance<RawGoodsEntityUnlockReadyStateMachineBehaviour>());
                track.AddPath("Base Layer.Queued", ScriptableObject.CreateInstance<RawGoodsEntityQueuedStateMachineBehaviour>());
                track.AddPath("Base Layer.ReadyToCollect", ScriptableObject.CreateInstance<RawGoodsEntityReadyStateMachineBehaviour>());
                track.AddTransition("Base Layer.Idle", "Base Layer.UnlockReady", "UnlockReady");
                track.AddTransition("Base Layer.Idle", "Base Layer.Locked", "Locked");
                track.AddTransition("Base Layer.Idle", "Base Layer.Queued", "Queued");
                track.AddTransition("Base Layer.Idle", "Base Layer.ReadyToCollect", "ReadyToCollect");
                track.AddTransition("Base Layer.Locked", "Base Layer.UnlockReady", "UnlockReady");
                track.AddTransition("Base Layer.Locked", "Base Layer.Idle", "Locked", 0f);
                track.AddTransition("Base Layer.UnlockReady", "Base Layer.Idle", "Locked", 0f);
                track.AddTransition("Base Layer.UnlockReady", "Base Layer.Locked", "UnlockReady", 0f);
                track.AddTransition("Base Layer.Queued", "Base Layer.ReadyToCollect", "ReadyToCollect");
                track.AddTransition("Base Layer.Queued", "Base Layer.Idle", "Queued", 0f);
                track.AddTransition("Base Layer.ReadyToCollect", "Base Layer.Idle", "ReadyToCollect", 0f);
                return track;
            });

            // The animator controller of a cell that crafts on itself (CraftCellBehaviour): idle, crafting once it has a
            // craft, ready to harvest once the craft has matured, ready to collect while it holds the product.
            EngineResources.Register("CraftStateMachine", () =>
            {
                var cell = new RuntimeAnimatorController();
                cell.AddParameter("CraftId", AnimatorControllerParameterType.Int);
                cell.AddParameter("SecondaryItemId", AnimatorControllerParameterType.Int);
                cell.AddParameter("CraftMaturityReached", AnimatorControllerParameterType.Bool);
                cell.AddPath("Base Layer.Idle", ScriptableObject.CreateInstance<CraftIdleState>());
                cell.AddPath("Base Layer.Crafting", ScriptableObject.CreateInstance<CraftCraftingState>());
                cell.AddPath("Base Layer.ReadyToHarvest", ScriptableObject.CreateInstance<CraftReadyToHarvestState>());
                cell.AddPath("Base Layer.ReadyToCollect", ScriptableObject.CreateInstance<CraftReadyToCollectState>());
                cell.AddTransition("Base Layer.Idle", "Base Layer.Crafting", "CraftId", 0f, true);
                cell.AddTransition("Base Layer.Idle", "Base Layer.ReadyToCollect", "SecondaryItemId", 0f, true);
                cell.AddTransition("Base Layer.Crafting", "Base Layer.ReadyToHarvest", "CraftMaturityReached");
                cell.AddTransition("Base Layer.ReadyToHarvest", "Base Layer.ReadyToCollect", "SecondaryItemId", 0f, true);
                cell.AddTransition("Base Layer.ReadyToHarvest", "Base Layer.Idle", "CraftId", 0f);
                cell.AddTransition("Base Layer.ReadyToCollect", "Base Layer.Idle", "SecondaryItemId", 0f);
                return cell;
            });
        }

        static partial void AddCraftingHUD(HUDView hud)
        {
            // The HUD's buttons of the crafting storage and of the raw goods (the best train slot).
            Button(hud, "CraftingStorageButton", hud.OnCraftingStorageButtonPressed);
            Button(hud, "BaseGoodsButton", hud.OnBaseGoodsButtonPressed);
        }

        static void RegisterCraftingViews()
        {
            // The factory's department, with the bubble over a factory that can be upgraded, and its dialog: the list of
            // crafts, the queue's slots, a craft's tooltip.
            Prefab(kDepartment, Department);
            Prefab("CTAIndustryUpgrade", () => Bubble("CTAIndustryUpgrade"));
            Prefab("CraftingDialog", CraftingDialog);
            Prefab("CraftCell", CraftCell);
            Prefab("CraftQueueCell", CraftQueueCell);
            Prefab("CraftTooltip", CraftTooltip);
            Prefab("NeedPartsDialog", NeedPartsDialog);
            Prefab("UpgradeBuildingDialog", UpgradeBuildingDialog);
            Prefab("PartsNeededItemCell", () => PartsNeededItemCell("PartsNeededItemCell", true));
            Prefab(PointingArrowViewController.kPrefabName, PointingArrow);
            // What a finished craft or train leaves over its department or track, tapped to collect it, on the carousel
            // that lines them up.
            Prefab("DooberCarousel", DooberCarousel);
            Prefab("CraftDoober", CraftDoober);

            // The station's tracks with their bubbles (ready to unlock, waiting for a train), tapped on their colliders,
            // and what choosing raw goods for one opens: its list of trains, their cells and tooltip, the slider of a
            // train on its way.
            for (int i = 0; i < kTracks.Length; i++)
            {
                int place = i;
                Prefab(kTracks[place], () => Track(kTracks[place], place));
            }
            Prefab("CTARawGoodsUnlock", () => Bubble("CTARawGoodsUnlock"));
            Prefab("CTARawGoodsEmpty", () => Bubble("CTARawGoodsEmpty"));
            Prefab("RawGoodsDialog", RawGoodsDialog);
            Prefab("RawGoodsActiveSlider", RawGoodsActiveSlider);
            Prefab("RawGoodsCell", RawGoodsCell);
            Prefab("RawGoodsTooltip", RawGoodsTooltip);
            // The train that comes to the station while its tracks have trains on their way.
            Prefab("Train", Train);

            // The storage, its cells, the discard's confirmation, and the slider of a full storage; the raw goods'
            // storage (the warehouse's).
            Prefab("StorageDialog", StorageDialog);
            Prefab("RawGoodsStorageDialog", RawGoodsStorageDialog);
            Prefab("StorageConfirmDiscardDialog", StorageConfirmDiscardDialog);
            Prefab("StorageItemCell", StorageItemCell);
            Prefab("StorageFullSlider", StorageFullSlider);
            // The sliders of a tapped expansion sign: what it needs, and the timer of one expanding.
            Prefab("ExpansionSlider", ExpansionSlider);
            Prefab("ExpansionProgressSlider", ExpansionProgressSlider);
            Prefab("PartsNeededItemNoButtonsCell", () => PartsNeededItemCell("PartsNeededItemNoButtonsCell", false));
        }

        /// <summary>
        /// A factory's department: where its art and pickups go, its bubble, and the part that offers the factory's
        /// upgrade; a tap on the factory selects it.
        /// </summary>
        static GameObject Department()
        {
            var department = new GameObject(kDepartment);
            department.SetActive(false);
            SetField(department.AddComponent<DepartmentEntityBehaviour>(), "_cta", department.AddComponent<CTATappableBehaviour>());
            Child(department, "Upgrade").AddComponent<IndustryUpgradeEntityBehaviour>();
            return department;
        }

        /// <summary>
        /// A building's next level: its name, text, what it needs (city hall level, coins) and its picture, and the
        /// buttons that upgrade it and close it (no art).
        /// </summary>
        static GameObject UpgradeBuildingDialog()
        {
            var view = ViewRoot<UpgradeBuildingView>("UpgradeBuildingDialog", typeof(Dialog));
            SetChildFields(view, "_buildingNameText", "_infoText", "_cityHallLevelNeededText", "_coinsNeededText", "_enoughCityHallLevelView",
                "_enoughCoinsView", "_upgradeButton", "_buildingImage");
            Button(view, "_upgradeButton", view.OnUpgradeTapped);
            Button(view, "CloseButton", view.OnCloseTapped);
            return view.gameObject;
        }

        /// <summary>
        /// The pickups' carousel: the circle they stand on.
        /// </summary>
        static GameObject DooberCarousel()
        {
            var carousel = new GameObject("DooberCarousel");
            carousel.SetActive(false);
            SetField(carousel.AddComponent<DooberCarouselView>(), "_curve", carousel.AddComponent<CircleCurve>());
            return carousel;
        }

        /// <summary>
        /// A finished craft's pickup: its picture and the box it is tapped on, over its building (no art).
        /// </summary>
        static GameObject CraftDoober()
        {
            var doober = new GameObject("CraftDoober");
            doober.SetActive(false);
            doober.layer = LayerMask.NameToLayer("Doobers");
            doober.AddComponent<BoxCollider>().center = Vector3.up * 1.5f;
            doober.AddComponent<TappableObject>();
            SetChildFields(doober.AddComponent<CraftDooberView>(), "_craftImage");
            return doober;
        }

        /// <summary>
        /// A factory's crafting: its title and header, the rows of its crafts (one for an odd, one for an even number),
        /// the queue of slots a craft is dropped on, the building it flies to (no art).
        /// </summary>
        static GameObject CraftingDialog()
        {
            var view = ViewRoot<CraftingView>("CraftingDialog", typeof(ReusableView));
            SetChildFields(view, "_headerImage", "_firstSlotEmptyView", "_craftListEven", "_craftListOdd", "_navigationArrowView",
                "_craftQueueView", "_buildingTargetView", "_infoText");
            GameObject queue = view.transform.Find("_craftQueueView").gameObject;
            ((RectTransform)queue.transform).sizeDelta = new Vector2(400f, 200f);
            SetField(view, "_craftQueueSlots", new System.Collections.Generic.List<GameObject>(Cells(queue, kQueueSlots)));
            SetField(view, "_craftEvenItemViews", new System.Collections.Generic.List<GameObject>(Cells(view.transform.Find("_craftListEven").gameObject, kEvenCrafts)));
            SetField(view, "_craftOddItemViews", new System.Collections.Generic.List<GameObject>(Cells(view.transform.Find("_craftListOdd").gameObject, kOddCrafts)));
            // The arrows' buttons in their view, which shows only while there is another factory to go to.
            Transform arrows = view.transform.Find("_navigationArrowView");
            Button(arrows, "NextButton", view.OnNextButtonTapped);
            Button(arrows, "PreviousButton", view.OnPreviousButtonTapped);
            return view.gameObject;
        }

        /// <summary>
        /// A craft of a factory's list: its pictures, badges and views, the part of it that is dragged to the queue, and
        /// the tweens it moves by (no art).
        /// </summary>
        static GameObject CraftCell()
        {
            var view = ViewRoot<CraftingItemView>("CraftCell");
            SetChildFields(view, "_backgrImage", "_ingredientsReadyBackgrImage", "_ingredientsReadyImage", "_lockedImage", "_craftImage",
                "_lockedView", "_highlightedView", "_inTimedOrderView", "_inRepairOrderSetView", "_inOrderView", "_inQuestView",
                "_inWorldEventView", "_badgeContainer", "_inWorldEventImage", "_dragView", "_canvasGroup", "_craftTweenController",
                "_scalingTweenController", "_translationTweenController", "_tweenRectTranslationPoints", "_tweenScale");
            Under(view, "_inWorldEventView", "_inWorldEventImage");
            view.transform.Find("_craftImage").gameObject.AddComponent<CanvasGroup>();
            return view.gameObject;
        }

        /// <summary>
        /// A slot of a factory's queue: its pictures, its views for active, queued, empty and for sale, the time left
        /// and the costs, and the buttons that speed its craft up and buy it (no art).
        /// </summary>
        static GameObject CraftQueueCell()
        {
            var view = ViewRoot<CraftingQueueSlotView>("CraftQueueCell", typeof(Animator));
            SetChildFields(view, "_backgrImage", "_craftImage", "_activeCraftImage", "_activeView", "_purchaseView", "_queuedView",
                "_emptyView", "_progressTimer", "_speedupCostText", "_purchaseCostText", "_progressSlider");
            Under(view, "_activeView", "_progressTimer", "_speedupCostText", "_progressSlider");
            Under(view, "_purchaseView", "_purchaseCostText");
            Button(view.transform.Find("_activeView"), "SpeedUpButton", view.OnSpeedUpTapped);
            Button(view.transform.Find("_purchaseView"), "PurchaseButton", view.OnPurchaseTapped);
            return view.gameObject;
        }

        /// <summary>
        /// The parts a craft is short of: their cells, the cost of buying them all, and the buttons that buy them and
        /// close it (no art).
        /// </summary>
        static GameObject NeedPartsDialog()
        {
            var view = ViewRoot<NeedPartsView>("NeedPartsDialog", typeof(Dialog));
            SetChildFields(view, "_buyAllButtonText", "_buyAllCostText", "_partsContainer");
            Button(view, "BuyAllButton", view.OnBuyAllTapped);
            Button(view, "CloseButton", view.OnCloseTapped);
            return view.gameObject;
        }

        /// <summary>
        /// The arrow that points from a pressed craft or train to where it is dropped: its turn and its tweens (no art).
        /// </summary>
        static GameObject PointingArrow()
        {
            var view = ViewRoot<PointingArrowView>(PointingArrowViewController.kPrefabName);
            SetChildFields(view, "_rotator", "_alphaController", "_pulsingController");
            return view.gameObject;
        }

        /// <summary>
        /// A craft's tooltip: its name, time, storage count and lock, and a row for each of three parts (no art).
        /// </summary>
        static GameObject CraftTooltip()
        {
            var view = ViewRoot<CraftingTooltipView>("CraftTooltip", typeof(Tooltip));
            SetChildFields(view, "_activeView", "_lockedView", "_itemName", "_timeText", "_lockedText", "_storageCountText");
            Under(view, "_activeView", "_timeText", "_storageCountText");
            Under(view, "_lockedView", "_lockedText");
            var images = new System.Collections.Generic.List<Image>();
            var amounts = new System.Collections.Generic.List<FontController>();
            var readyTexts = new System.Collections.Generic.List<FontController>();
            var readyViews = new System.Collections.Generic.List<GameObject>();
            var parts = new System.Collections.Generic.List<GameObject>(Cells(view.transform.Find("_activeView").gameObject, 3));
            foreach (GameObject part in parts)
            {
                images.Add(Child(part, "Image").AddComponent<Image>());
                amounts.Add(Child(part, "Amount").AddComponent<FontController>());
                readyViews.Add(Child(part, "Ready"));
                readyTexts.Add(Child(readyViews[readyViews.Count - 1], "Text").AddComponent<FontController>());
            }
            SetField(view, "_ingredientImages", images);
            SetField(view, "_ingredientAmountsText", amounts);
            SetField(view, "_ingredientReadyTexts", readyTexts);
            SetField(view, "_ingredientReadyViews", readyViews);
            SetField(view, "_ingredientViews", parts);
            return view.gameObject;
        }

        /// <summary>
        /// A track of the train station, the given number of tiles along the row of tracks, which is centred on the
        /// station (so none stands on the ruin east of it): the box it is tapped and selected on, over the station's, and
        /// where its art and its pickups go.
        /// </summary>
        static GameObject Track(string name, int place)
        {
            var track = new GameObject(name);
            track.SetActive(false);
            track.transform.localPosition = new Vector3(place + 0.5f - kTracks.Length / 2f, 0f, 1f);
            track.layer = LayerMask.NameToLayer("TrainStation");
            track.AddComponent<BoxCollider>().center = new Vector3(0f, 0.5f, 0f);
            track.AddComponent<SelectableObject>();
            track.AddComponent<RawGoodsProducerEntityBehaviour>();
            Child(track, "Pivot");
            Child(track, CraftingEntityBehaviour.kDooberContainerName);
            return track;
        }

        /// <summary>
        /// The trains a track can take: the rows of their cells (one for an odd, one for an even number of trains), the
        /// track a train is dropped on and its name (no art). It shows and hides through its animator, so a train
        /// ordered on the last free track plays its start while the dialog hides.
        /// </summary>
        static GameObject RawGoodsDialog()
        {
            var view = ViewRoot<RawGoodsView>("RawGoodsDialog", typeof(ReusableView));
            ShowHideAnimator(view.gameObject);
            view.gameObject.AddComponent<AnimatorShowHideDelegate>();
            SetChildFields(view, "_oddPackagesParent", "_evenPackagesParent", "_dropTargetView", "_handDropTarget", "_nameText");
            SetField(view, "_oddPackages", Cells(view.transform.Find("_oddPackagesParent").gameObject, 5));
            SetField(view, "_evenPackages", Cells(view.transform.Find("_evenPackagesParent").gameObject, 4));
            ((RectTransform)view.transform.Find("_dropTargetView")).sizeDelta = new Vector2(400f, 200f);
            return view.gameObject;
        }

        /// <summary>
        /// A train of raw goods: its picture, backgrounds, amount and time, and the part of it that is dragged (no art).
        /// </summary>
        static GameObject RawGoodsCell()
        {
            var view = ViewRoot<RawGoodsPackageView>("RawGoodsCell", typeof(Animator));
            SetChildFields(view, "_packageImage", "_normalBackgroundImage", "_lockedBackgroundImage",
                "_dragView", "_infoView", "_amountText", "_timeText", "_packageTweenController", "_scalingTweenController",
                "_translationTweenController", "_tweenRectTranslationPoints", "_tweenScale");
            return view.gameObject;
        }

        /// <summary>
        /// A train's tooltip: its name, and why it is locked (no art).
        /// </summary>
        static GameObject RawGoodsTooltip()
        {
            var view = ViewRoot<RawGoodsTooltipView>("RawGoodsTooltip", typeof(Tooltip));
            SetChildFields(view, "_itemName", "_lockedText");
            return view.gameObject;
        }

        /// <summary>
        /// A train on its way: its name, amount, picture, progress and time, and the speed-up's cost (no art).
        /// </summary>
        static GameObject RawGoodsActiveSlider()
        {
            var view = ViewRoot<RawGoodsActiveSliderView>("RawGoodsActiveSlider", typeof(ReusableView));
            SetChildFields(view, "_nameText", "_speedUpCostText", "_quantityText", "_image", "_progressBar", "_progressTimer");
            Button(view, "SpeedUpButton", view.OnSpeedUpPressed);
            return view.gameObject;
        }

        /// <summary>
        /// The station's train: its animator controller (away, coming in, in the station, leaving), whose states tell
        /// the train of each action as it starts and ends (no art).
        /// </summary>
        static GameObject Train()
        {
            var train = new GameObject("Train");
            train.SetActive(false);
            var states = new RuntimeAnimatorController();
            states.AddParameter("Reset", AnimatorControllerParameterType.Trigger);
            states.AddParameter("AnimateIn", AnimatorControllerParameterType.Bool);
            states.AddParameter("AnimateOut", AnimatorControllerParameterType.Bool);
            states.AddPath("Base Layer.Away");
            states.AddPath("Base Layer.AnimateIn", TrainAction(TrainAnimationAction.ANIMATE_IN));
            states.AddPath("Base Layer.Idle", TrainAction(TrainAnimationAction.IDLE));
            states.AddPath("Base Layer.AnimateOut", TrainAction(TrainAnimationAction.ANIMATE_OUT));
            states.AddTransition(null, "Base Layer.Away", "Reset");
            states.AddTransition("Base Layer.Away", "Base Layer.AnimateIn", "AnimateIn");
            states.AddTransition("Base Layer.AnimateIn", "Base Layer.Idle", "AnimateIn");
            states.AddTransition("Base Layer.Idle", "Base Layer.AnimateOut", "AnimateOut");
            states.AddTransition("Base Layer.AnimateOut", "Base Layer.Away", "AnimateOut");
            train.AddComponent<Animator>().runtimeAnimatorController = states;
            train.AddComponent<TrainAnimationController>();
            return train;
        }

        static TrainAnimationStateMachineBehaviour TrainAction(TrainAnimationAction action)
        {
            var state = ScriptableObject.CreateInstance<TrainAnimationStateMachineBehaviour>();
            SetField(state, "_action", action);
            return state;
        }

        /// <summary>
        /// The raw goods' storage: its fill, the next level's requirements (city hall level, coins) and capacity, and
        /// the buttons that upgrade it (or say why it can't be), upgrade the city hall and close it (no art).
        /// </summary>
        static GameObject RawGoodsStorageDialog()
        {
            var view = View<RawGoodsStorageView>("RawGoodsStorageDialog", typeof(Dialog), typeof(Animator));
            // The next level's requirements in its view, which shows only while there is one; each button's text on it.
            Under(view, "_upgradeView", "_levelRequirementText", "_coinRequirementText", "_levelRequirementToggle", "_coinRequirementToggle",
                "_cityHallUpgradeButtonContainer", "_cityHallLevelRequirementCheckContainer");
            Under(view, "_upgradeButton", "_upgradeButtonText");
            Under(view, "_lockedButton", "_lockedButtonText");
            Button(view, "_upgradeButton", view.OnUpgradeStorageTapped);
            Button(view, "_lockedButton", view.OnUpgradeLockedTapped);
            Button(view.transform.Find("_upgradeView/_cityHallUpgradeButtonContainer"), "CityHallUpgradeButton", view.UpgradeCityHallTapped);
            Button(view, "CloseButton", view.OnCloseTapped);
            return view.gameObject;
        }

        /// <summary>
        /// An expansion's slider: locked (its requirements) or what it needs, with the buttons that buy what is missing
        /// and expand (no art).
        /// </summary>
        static GameObject ExpansionSlider()
        {
            var view = ViewRoot<AppExpansionView>("ExpansionSlider", typeof(ReusableView));
            SetChildFields(view, "_unlockedView", "_lockedView", "_buyAllView", "_expandNowView", "_partsInfoView",
                "_populationRequirementView", "_cityHallRequirementView", "_meetsRequiredCityHallLevelView", "_meetsRequiredPopulationView",
                "_partContainer", "_cityHallUpgradeButtonContainer", "_requiredCityHallLevelText", "_requiredPopulationText", "_buyAllCostText",
                "_headerText", "_buyAllButton");
            // Each in its section, which the view shows only while it applies: the requirements' rows while locked, the
            // parts, buy all and expand once unlocked.
            Under(view, "_buyAllView", "_buyAllCostText", "_buyAllButton");
            Under(view, "_populationRequirementView", "_requiredPopulationText", "_meetsRequiredPopulationView");
            Under(view, "_cityHallRequirementView", "_requiredCityHallLevelText", "_meetsRequiredCityHallLevelView", "_cityHallUpgradeButtonContainer");
            Under(view, "_lockedView", "_populationRequirementView", "_cityHallRequirementView");
            Under(view, "_unlockedView", "_buyAllView", "_expandNowView", "_partsInfoView", "_partContainer");
            Transform unlocked = view.transform.Find("_unlockedView");
            Button(unlocked.Find("_buyAllView"), "_buyAllButton", view.OnBuyAllTapped).gameObject.AddComponent<TweenController>();
            Button(unlocked.Find("_expandNowView"), "ExpandButton", view.OnExpandTapped);
            Button(unlocked.Find("_partsInfoView"), "InfoButton", view.OnInfoTapped);
            Button(view.transform.Find("_lockedView/_cityHallRequirementView/_cityHallUpgradeButtonContainer"), "CityHallUpgradeButton",
                view.OnCityHallUpgradeTapped);
            return view.gameObject;
        }

        /// <summary>
        /// An expanding expansion's slider: its name, pictures, progress and timer, and the buttons that serve it quickly
        /// and speed it up (no art).
        /// </summary>
        static GameObject ExpansionProgressSlider()
        {
            var view = ViewRoot<AppExpansionProgressView>("ExpansionProgressSlider", typeof(ReusableView));
            SetChildFields(view, "_expansionName", "_expansionImage", "_expansionBackgroundImage", "_quickServeButton", "_speedUpButton",
                "_quickServeButtonText", "_speedUpButtonText", "_progressBar", "_progressTimer");
            Button(view, "_quickServeButton", view.OnQuickServeTapped);
            Button(view, "_speedUpButton", view.OnSpeedUpTapped);
            return view.gameObject;
        }

        /// <summary>
        /// The given number of places for a list's cells, under the list's object.
        /// </summary>
        static GameObject[] Cells(GameObject list, int count)
        {
            var cells = new GameObject[count];
            for (int i = 0; i < count; i++)
            {
                cells[i] = Child(list, "Cell" + i);
            }
            return cells;
        }

        /// <summary>
        /// The crafted goods' storage: its counts, its list of goods, the parts of its next level and the buttons that
        /// buy them, upgrade it and close it (no art). It shows and hides, and plays its upgrade, through its animator.
        /// </summary>
        static GameObject StorageDialog()
        {
            var root = new GameObject("StorageDialog", typeof(RectTransform));
            root.SetActive(false);
            root.AddComponent<Dialog>();
            var adapter = ShowHideAnimator(root, "AnimateUpgrade");
            var view = root.AddComponent<StorageView>();
            SetChildFields(view, "_storageTitleText", "_buyAllText", "_upgradeAmountText", "_upgradeAmountIncreaseText", "_collectionView",
                "_buyAllButton", "_upgradeButton", "_upgradeDescriptionContainer", "_partsInfoView", "_partsContainer", "_buttonsGroup");
            Under(view, "_buyAllButton", "_buyAllText");
            Under(view, "_upgradeDescriptionContainer", "_upgradeAmountText", "_upgradeAmountIncreaseText");
            SetField(view, "_animatorAdapter", adapter);
            Transform list = root.transform.Find("_collectionView");
            list.gameObject.AddComponent<CollectionView>();
            SetChildFields(list.GetComponent<StorageCollectionView>(), "_layout");
            Button(view, "_buyAllButton", view.OnBuyAllTapped);
            Button(view, "_upgradeButton", view.OnUpgradeStorageTapped);
            Button(view, "_partsInfoView", view.OnPartInfoClicked);
            Button(view, "CloseButton", view.OnCloseTapped);
            return root;
        }

        /// <summary>
        /// The slider that tells a storage is full: the good that found no room (its picture: the loader of its model,
        /// the image it is drawn to, the image shown instead), the text, and the buttons that open the storage's upgrade
        /// and close it (no art).
        /// </summary>
        static GameObject StorageFullSlider()
        {
            var view = ViewRoot<StorageFullView>("StorageFullSlider", typeof(ReusableView));
            SetChildFields(view, "_itemImage", "_fullText");
            Picture(view.transform.Find("_itemImage").GetComponent<UI3DImage>());
            Button(view, "UpgradeButton", view.OnUpgradeTapped);
            Button(view, "CloseButton", view.OnCloseSlider);
            return view.gameObject;
        }

        /// <summary>
        /// A good of the storage's list: its picture, count and badges, and its discard button (no art).
        /// </summary>
        static GameObject StorageItemCell()
        {
            var view = ViewRoot<StorageCollectionItemView>("StorageItemCell");
            SetChildFields(view, "_itemImage", "_amountLabel", "_removeButton", "_questBadge", "_orderBadge", "_timedOrderBadge",
                "_worldEventBadge", "_badgeContainer", "_worldEventBadgeImage");
            Under(view, "_worldEventBadge", "_worldEventBadgeImage");
            Button(view, "_removeButton", view.OnRemoveItemTapped);
            view.gameObject.AddComponent<Button>().onClick.AddPersistentListener(view.OnItemTapped);
            return view.gameObject;
        }

        /// <summary>
        /// The question before goods are thrown away: the good's picture, name and count, discard and close (no art).
        /// </summary>
        static GameObject StorageConfirmDiscardDialog()
        {
            var view = ViewRoot<StorageDiscardView>("StorageConfirmDiscardDialog", typeof(Dialog));
            SetChildFields(view, "_itemImage", "_titeLabel", "_amountLabel");
            Button(view, "DiscardButton", view.OnDiscardTapped);
            Button(view, "CloseButton", view.OnClosedTapped);
            return view.gameObject;
        }

        /// <summary>
        /// A part an upgrade or a craft needs: its picture, count and states (no art); with buttons, its "get more" (a
        /// base good) and "craft" (a crafted good) views are pressed to go where it is made.
        /// </summary>
        static GameObject PartsNeededItemCell(string name, bool buttons)
        {
            var view = ViewRoot<PartsNeededItemView>(name);
            SetChildFields(view, "_itemImage", "_quantityLabel", "_lockedLabel", "_completedImage",
                "_getMoreView", "_craftView", "_lockedContainer", "_normalContainer", "_timeLabel", "_hasIngredientBackground",
                "_needsIngredientBackground", "_timeContainer");
            Under(view, "_lockedContainer", "_lockedLabel");
            Under(view, "_normalContainer", "_quantityLabel");
            if (buttons)
            {
                Button(view, "_getMoreView", view.GetMoreTapped);
                Button(view, "_craftView", view.CraftTapped);
            }
            return view.gameObject;
        }

        static GameObject Child(GameObject parent, string name)
        {
            var child = new GameObject(name, typeof(RectTransform));
            child.transform.SetParent(parent.transform, false);
            return child;
        }

        /// <summary>
        /// The animator a view shows and hides by (AnimatorShowHideDelegate): shown once its show trigger is taken,
        /// hidden once its hide trigger is; each of the view's own triggers plays a state of that name and returns to
        /// idle.
        /// </summary>
        static AnimatorStateMachineAdapter ShowHideAnimator(GameObject root, params string[] triggers)
        {
            var states = new RuntimeAnimatorController();
            states.AddPath("Base Layer.Hidden");
            states.AddPath("Base Layer.Show");
            states.AddPath("Base Layer.Idle");
            states.AddPath("Base Layer.Hide");
            foreach (string trigger in new[] { "ViewShouldShow", "ViewShouldHide" })
            {
                states.AddParameter(trigger, AnimatorControllerParameterType.Trigger);
            }
            states.AddTransition(null, "Base Layer.Show", "ViewShouldShow");
            states.AddTransition("Base Layer.Show", "Base Layer.Idle", "ViewShouldShow", 0f);
            states.AddTransition(null, "Base Layer.Hide", "ViewShouldHide");
            states.AddTransition("Base Layer.Hide", "Base Layer.Hidden", "ViewShouldHide", 0f);
            foreach (string trigger in triggers)
            {
                states.AddParameter(trigger, AnimatorControllerParameterType.Trigger);
                states.AddPath("Base Layer." + trigger);
                states.AddTransition(null, "Base Layer." + trigger, trigger);
                states.AddTransition("Base Layer." + trigger, "Base Layer.Idle", trigger, 0f);
            }
            var adapter = root.AddComponent<AnimatorStateMachineAdapter>();
            root.GetComponent<Animator>().runtimeAnimatorController = states;
            return adapter;
        }
    }
}
