/*
 * Drives the on-board view of an app building while it is under construction. It picks one of
 * three construction stage objects from the time left, shows a progress bar and a tappable CTA,
 * and plays the finish effects. HandleAwake splits Maturity into descending time-left thresholds.
 * Once the cell item has fully loaded, HandleCellItemFullyLoaded finds the stage objects and calls
 * RefreshStage, which only moves the stage forward. TapToFinishBuilding runs a fixed order: it
 * hooks the cell-load animation, updates the model, flies the reward icons, cleans up the state
 * machine and finalizes one frame later. It also supplies completion and reminder local
 * notifications and forwards upgrade-delegate queries to the base class.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Game.ChangeEvents;
using Belsavel.Game.Items;
using Belsavel.GameModes;
using Belsavel.Rewards.FlyingObject;
using Belsavel.UI;
using System;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Items;

namespace Belsavel.Game
{
    public class AppCellBuildingBehaviour: CellBuildingBehaviour, IAppUpgradingDelegate, IAppNotificationDataSource
    {
        /// <summary>
        /// Number of visual construction stages; it sizes both the threshold array and the
        /// stage-object array.
        /// </summary>
        const int
            kConstructionStageCount = 3;
        const string
            kConstructionStagePrefix = "stage",
            kBuildingFinishedAnimationControllerPath = "Animations/vfx_animations/vfx_object_intro_AC";

        /// <summary>
        /// Set by ShowProgressBar and cleared by HideProgressBar; null means no bar is presented.
        /// </summary>
        ProgressBarViewController
            _progressBarViewController;

        /// <summary>
        /// True when the progress bar was presented into a ProgressBarView already inside this
        /// prefab, which HideProgressBar deactivates rather than dismisses.
        /// </summary>
        bool
            _existsOnParent;

        AppLocalNotificationGenerator
            _notifGenerator;

        /// <summary>
        /// Index of the stage currently shown; null means no stage has been chosen since the last
        /// load, so RefreshStage starts from stage 0.
        /// </summary>
        int?
            _currentStageId;

        /// <summary>
        /// Time-left thresholds in descending order, with the last always 0; a stage is reached
        /// once time left drops to or below its value.
        /// </summary>
        long[]
            _stageTimeRemainingStamps;

        /// <summary>
        /// Stage objects found by name after the cell item loads; an entry is null when the prefab
        /// has no child with that name.
        /// </summary>
        Transform[]
            _stageIndicatorTransforms;

        CTATappableBehaviour
            _cta;

        /// <summary>
        /// Builds the stage thresholds with integer division. For example, Maturity 100 gives step
        /// 100 / 2 = 50 and stamps [100, 50, 0], while Maturity 101 gives [101, 51, 0]. The CTA
        /// child is created under the cell pivot so ShowCTA's offset is relative to it.
        /// </summary>
        protected override void HandleAwake()
        {
            // Unsubscribed again in HandleOnDestroy, so the destroyed behaviour is not called when
            // the item loads.
            _cell.item.CellItemFullyLoaded += HandleCellItemFullyLoaded;
            _notifGenerator = AppLocalNotificationGeneratorFactory.CreateGenerator(this);

            _currentStageId = null;
            _stageTimeRemainingStamps = new long[kConstructionStageCount];

            long step = Maturity / (kConstructionStageCount - 1);

            for (int i = 0; i < kConstructionStageCount - 1; ++i)
            {
                _stageTimeRemainingStamps[i] = Maturity - (i * step);
            }

            _stageTimeRemainingStamps[kConstructionStageCount - 1] = 0;

            GameObject ctaGameObject = CellPivot.transform.AddChild("CTA");
            _cta = ctaGameObject.GetOrAddComponent<CTATappableBehaviour>();
        }

        /// <summary>
        /// The notification generator is disposed here because HandleAwake created it for this
        /// behaviour.
        /// </summary>
        protected override void HandleOnDestroy()
        {
            _cell.item.CellItemFullyLoaded -= HandleCellItemFullyLoaded;
            if (_notifGenerator != null)
            {
                _notifGenerator.Dispose();
            }
        }

        /// <summary>
        /// Runs on every full load of the cell item. It resets the stage to null so the newly
        /// loaded objects are matched against the current time left from stage 0 again, rather than
        /// continuing from the previous item's stage.
        /// </summary>
        void HandleCellItemFullyLoaded(GameObject obj)
        {
            _stageIndicatorTransforms = new Transform[kConstructionStageCount];

            for(int i = 0; i < kConstructionStageCount; ++i)
            {
                string stageName = kConstructionStagePrefix + i;
                _stageIndicatorTransforms[i] = transform.FindRecursively(stageName);
            }

            _currentStageId = null;
            RefreshStage(TimeLeft);

            PlayIntroAnimation();
        }

        #region Animation
        protected override string AnimatorControllerName
        {
            get
            {
                return "AppCellBuildingStateMachine";
            }
        }

        protected override void SetupBuildingState()
        {
            _animator.SetBool("BuildingTimerFinished", false);
        }

        protected override void SetupFinishBuildingState()
        {
            _animator.SetBool("BuildingTimerFinished", true);
        }

        /// <summary>
        /// Only flips the animator flag to the finished state; finalizing the building happens in
        /// TapToFinishBuilding.
        /// </summary>
        public override void FinishBuildingTimer()
        {
            SetupFinishBuildingState();
        }
        #endregion

        protected override CellBuildingModel LoadBuildingModel(ulong cellId)
        {
            return new AppCellBuildingModel(cellId);
        }

        /// <summary>
        /// Hard cast: valid because LoadBuildingModel always creates an AppCellBuildingModel for
        /// this behaviour.
        /// </summary>
        AppCellBuildingModel AppCellBuildingModel
        {
            get
            {
                return (AppCellBuildingModel)_cellBuildingModel;
            }
        }

        /// <summary>
        /// Uses 'as', so this yields null if the cell component is not an AppCell.
        /// </summary>
        AppCell AppCell
        {
            get
            {
                return _cell as AppCell;
            }
        }

        public bool CanFinalizeBuilding
        {
            get
            {
                return AppCellBuildingModel.CanFinalizeBuilding;
            }
        }

        public string ConstructedCellItemPrefabName
        {
            get
            {
                return AppCell.ConstructedCellItemPrefabName(AppCell.ItemId);
            }
        }

        public bool IsPOIBuilding
        {
            get
            {
                return AppCell.AppCellInfo.IsPOI();
            }
        }

        public bool IsTimedOrderBuilding
        {
            get
            {
                return AppCell.AppCellInfo.IsTimedOrderBuilding();
            }
        }

        public bool IsLandmark
        {
            get
            {
                return AppCell.AppCellInfo.IsLandmark();
            }
        }

        /// <summary>
        /// Picks the effect size from the larger client-side dimension. A size of 1 gives "1x1", 2
        /// or 3 give "2x2" and 4 or more give "4x4". For example, width 3 and height 2 give a max
        /// of 3 and "2x2"; a size of 0 also falls into "2x2".
        /// </summary>
        public string LandmarkCompleteEffectSuffix
        {
            get
            {
                int width = AppCell.Item.ItemInfo.Width.ServerToClientDistance();
                int height = AppCell.Item.ItemInfo.Height.ServerToClientDistance();
                int maxSize = Math.Max(width, height);

                if (maxSize == 1)
                {
                    return "1x1";
                }
                else if (maxSize < 4)
                {
                    return "2x2";
                }
                else
                {
                    return "4x4";
                }
            }
        }

        public GameObject CellPivot
        {
            get
            {
                return AppCell.pivot.gameObject;
            }
        }

        public ulong CellId
        {
            get
            {
                return _cell.CellId;
            }
        }

        public string BuildingItemPrefabName
        {
            get
            {
                return AppCellBuildingModel.BuildingItemPrefabName;
            }
        }

        public int Population
        {
            get
            {
                return AppCell.AppItem.Population;
            }
        }

        /// <summary>
        /// The handler is subscribed before the model call so that the item load triggered by
        /// finishing is not missed.
        /// </summary>
        public void TapToFinishBuilding()
        {
            // Wait for the non-building interrim item to load before starting the effect.
            AppCell.CellItemLoaded += ShowFinishBuildingCellAnimation;

            AppCellBuildingModel.TapToFinishBuilding();

            ShowFinishBuildingUIAnimations();
            // Cleanup comes after the UI animations, and finalizing is deferred one frame, so the
            // animator sees BuildingTimerFinished before the building is swapped.
            CleanupStateMachine();

            // Do not finalize the building until after the animator has a chance to register that the building timer is finished.
            StartCoroutine(CoroutineHelper.WaitOneFrame(FinalizeBuilding));
        }

        /// <summary>
        /// Advances the stage only forward, from the stage after the current one, while timeLeft is
        /// at or below each threshold. With stamps [100, 50, 0] and no stage yet: timeLeft 60
        /// passes stamp 100 but not 50, giving stage 0. A later call with 40 starts at index 1 and
        /// stops at 0, giving stage 1. A larger timeLeft never moves the stage back. The indicators
        /// are redrawn only when a new stage was reached.
        /// </summary>
        public void RefreshStage(long timeLeft)
        {
            int startIndex = 0;

            if (_currentStageId != null)
            {
                startIndex = _currentStageId.Value + 1;
            }

            bool refresh = false;

            for (int i = startIndex; i < kConstructionStageCount; ++i)
            {
                if (timeLeft <= _stageTimeRemainingStamps[i])
                {
                    _currentStageId = i;

                    // We've hit a stamp so we can go to the next stage
                    refresh = true;

                    continue;
                }

                break;
            }

            if(refresh)
            {
                RefreshStageIndicator();
            }
        }

        /// <summary>
        /// Activates only the current stage's object and deactivates the others, skipping stage
        /// objects missing from the prefab. It uses the array filled in HandleCellItemFullyLoaded.
        /// </summary>
        void RefreshStageIndicator()
        {
            if (_currentStageId != null)
            {
                for(int i = 0; i < kConstructionStageCount; ++i)
                {
                    if(_stageIndicatorTransforms[i] != null)
                    {
                        _stageIndicatorTransforms[i].gameObject.SetActive(i == _currentStageId);
                    }
                }
            }
        }

        void ShowFinishBuildingUIAnimations()
        {
            // hack to not start animation for VFX feeding RoadEditMode
            if (GameModeManager.Instance.CurrentGameModeType == typeof(RoadEditMode))
            {
                return;
            }

            bool needsRoadConnection = AppCell.NeedsRoadConnection;

            // Rewards fly only when the building is usable: either it needs no road, or it needs
            // one and is connected.
            if ((needsRoadConnection && AppCell.IsRoadConnected) || !needsRoadConnection)
            {
                // Animate rewards appropriate for this building
                RectTransform flyToItemRect = null;
                string flyToItemImageName = null;
                int itemCount = 1;
                float delayStartTime = 0.1f;

                // Only buildings with population get an icon target; with population 0 the target
                // stays null and nothing is presented below.
                if (AppCell.AppCellInfo.GetPopulation() > 0)
                {
                    flyToItemRect = Registry<RectTransform>.Instance.NamedObject("HUD_POPULATION_IMAGE");
                    flyToItemImageName = "icon_population.png";
                    // One icon per 5 population, clamped to 1 through 5. For example, 12 gives 2,
                    // 3 gives 0 and is raised to 1, and 40 gives 8 and is capped at 5.
                    itemCount = Mathf.Clamp(AppCell.AppCellInfo.GetPopulation() / 5, 1, 5);
                }

                // A single icon starts without the 0.1 second delay.
                if (itemCount == 1)
                {
                    delayStartTime = 0f;
                }

                if (flyToItemRect != null && !String.IsNullOrEmpty(flyToItemImageName))
                {
                    Canvas CanvasComponent = flyToItemRect.GetComponentInParent<Canvas>();
                    // Converts the building's world position to a screen point, then into a world
                    // point on the HUD canvas, so the flying icons start over the building in
                    // canvas space.
                    var screenPoint = (Vector2)Camera.main.WorldToScreenPoint(transform.position);
                    RectTransformUtility.ScreenPointToWorldPointInRectangle(CanvasComponent.transform as RectTransform, screenPoint, CanvasComponent.worldCamera, out Vector3 worldPoint);

                    IFlyingObjectConfig config = new FlyingObjectConfig
                    {
                        prefabName = "HUDFlyingObject",
                        startWorldPosition = worldPoint,
                        targetWorldPosition = flyToItemRect.transform.position,
                        startSize = flyToItemRect.sizeDelta,
                        targetSize = flyToItemRect.sizeDelta,
                        imageUrl = flyToItemImageName,
                        count = itemCount,
                        delay = delayStartTime
                    };
                    FlyingObjectViewController.Present(new FlyingObjectViewController(config));
                }
            }
        }

        /// <summary>
        /// Removes itself after the first call, so each TapToFinishBuilding plays the intro effect
        /// once on the next item load.
        /// </summary>
        void ShowFinishBuildingCellAnimation(Cell sender)
        {
            PlayIntroAnimation();
            AppCell.CellItemLoaded -= ShowFinishBuildingCellAnimation;
        }

        void PlayIntroAnimation()
        {
            // Adds a new OneShotAnimation component to the pivot on every call.
            var oneShotAnimation = AppCell.pivot.gameObject.AddComponent<OneShotAnimation>();
            oneShotAnimation.animationControllerPath = kBuildingFinishedAnimationControllerPath;
            oneShotAnimation.Play();
        }

        #region Progress Bar
        public void ShowProgressBar()
        {
            _progressBarViewController = new ProgressBarViewController(CellPivot, TimeLeft, Maturity);

            // Check if ProgressBarView is already loaded in prefab hierarchy
            ProgressBarView[] _loadedProgressBarViews = this.gameObject.GetComponentsInChildren<ProgressBarView>(true);
            
            if( _loadedProgressBarViews.Length > 0 )
            {
                //Present progressbar in loaded prefab view
                ProgressBarViewController.PresentWithViewInObject(_progressBarViewController);
                _existsOnParent = true;
            }
            else
            {
                //Present progressbar in create bottom of hierarchy
                ProgressBarViewController.PresentViewAtBottomOfHierarchy(_progressBarViewController);
                _existsOnParent = false;
            }
        }

        /// <summary>
        /// Does nothing when no bar is shown. It resets both fields so a later ShowProgressBar
        /// starts fresh.
        /// </summary>
        public void HideProgressBar()
        {
            if (_progressBarViewController != null)
            {
                if (_existsOnParent)
                {
                    _progressBarViewController.SetActive(false);
                }
                else
                {
                    _progressBarViewController.Dismiss();
                }

                _progressBarViewController = null;
                _existsOnParent = false;
            }
        }
        #endregion

        #region AppNotificationDataSource
        /// <summary>
        /// Returns null when the item is invalid or no build time remains. Otherwise it returns
        /// exactly two notifications: one when the timer ends, at TimeLeft seconds, and a reminder
        /// at TimeLeft plus NotificationReminderLapsed. The category is chosen in order POI, timed
        /// order, container, then construction, so an item matching several flags takes the first.
        /// </summary>
        public List<AppScheduledLocalNotification> GetScheduledNotification()
        {
            var appItem = ItemFactory.LoadById<IAppItem>(_cell.ItemId);

            if (!appItem.IsValid())
            {
                return null;
            }

            long seconds = TimeLeft;

            if (seconds <= 0)
            {
                return null;
            }

            AppScheduledLocalNotification scheduledNotification = null;
            AppScheduledLocalNotification scheduledReminderNotification = null;

            if (appItem.IsPOI)
            {
                scheduledNotification = new AppScheduledLocalNotification(PushSources.Landmark, PushNotificationTypes.Landmarks, seconds, ItemId, false, "LN:LANDMARK:COMPLETE", BuildingItemName);
                scheduledReminderNotification = new AppScheduledLocalNotification(
                    PushSources.ReminderLandmarkLapsed,
                    PushNotificationTypes.Landmarks,
                    seconds + AppConstants.Instance.NotificationReminderLapsed,
                    ItemId,
                    true,
                    "LN:LANDMARK:REMINDER",
                    BuildingItemName);
            }
            else if (appItem.IsTimedOrderBuilding)
            {
                scheduledNotification = new AppScheduledLocalNotification(PushSources.TimedOrder, PushNotificationTypes.TimedOrders, seconds, ItemId, false, "LN:TIMEDORDER:COMPLETE", BuildingItemName);
                scheduledReminderNotification = new AppScheduledLocalNotification(
                    PushSources.ReminderTimedOrderLapsed,
                    PushNotificationTypes.TimedOrders,
                    seconds + AppConstants.Instance.NotificationReminderLapsed,
                    ItemId,
                    true,
                    "LN:TIMEDORDER:REMINDER",
                    BuildingItemName);
            }
            else if (appItem.IsContainer)
            {
                scheduledNotification = new AppScheduledLocalNotification(PushSources.Container, PushNotificationTypes.Containers, seconds, ItemId, false, "LN:CONTAINER:COMPLETE", BuildingItemName);
                scheduledReminderNotification = new AppScheduledLocalNotification(
                    PushSources.ReminderContainerLapsed,
                    PushNotificationTypes.Containers,
                    seconds + AppConstants.Instance.NotificationReminderLapsed,
                    ItemId,
                    true,
                    "LN:CONTAINER:REMINDER",
                    BuildingItemName);
            }
            else
            {
                scheduledNotification = new AppScheduledLocalNotification(PushSources.Construction, PushNotificationTypes.Production, seconds, ItemId, false, "LN:CONSTRUCTION:COMPLETE", BuildingItemName);
                scheduledReminderNotification = new AppScheduledLocalNotification(
                    PushSources.ReminderConstructionLapsed,
                    PushNotificationTypes.Production,
                    seconds + AppConstants.Instance.NotificationReminderLapsed,
                    ItemId,
                    true,
                    "LN:CONSTRUCTION:REMINDER",
                    BuildingItemName);
            }

            // Notify player when timer completes
            var scheduledNotifications = new List<AppScheduledLocalNotification>(2);
            scheduledNotifications.Add(scheduledNotification);

            // Remind player to tap building if they didn't tap it for one day
            scheduledNotifications.Add(scheduledReminderNotification);

            return scheduledNotifications;
        }
        #endregion
        #region CTA
        /// <summary>
        /// The offset is applied as a local position under the cell pivot; nothing happens if the
        /// CTA child was never created.
        /// </summary>
        public void ShowCTA(string stateName, Vector3 offset, ICTATap listener)
        {
            if (_cta != null)
            {
                _cta.transform.localPosition = offset;
                _cta.ShowTappableCTAForState(stateName, listener);
            }
        }
        
        public void HideCTA()
        {
            if (_cta != null)
            {
                _cta.HideCTA();
            }
        }
        #endregion
        #region IAppUpgradingDelegate
        /// <summary>
        /// Explicit interface members that only forward to the inherited building members of the
        /// same name.
        /// </summary>
        bool IAppUpgradingDelegate.FertilizeBuilding()
        {
            return FertilizeBuilding();
        }

        string IAppUpgradingDelegate.BuildingItemName
        {
            get
            {
                return BuildingItemName;
            }
        }

        string IAppUpgradingDelegate.BuildingItemImageName
        {
            get
            {
                return BuildingItemImageName;
            }
        }

        long IAppUpgradingDelegate.Maturity
        {
            get
            {
                return Maturity;
            }
        }

        long IAppUpgradingDelegate.MatureTime
        {
            get
            {
                return MatureTime;
            }
        }

        long IAppUpgradingDelegate.TimeLeft
        {
            get
            {
                return TimeLeft;
            }
        }

        long IAppUpgradingDelegate.TimeElapsed
        {
            get
            {
                return TimeElapsed;
            }
        }

        long IAppUpgradingDelegate.BuildStartTime
        {
            get
            {
                return BuildStartTime;
            }
        }

        int IAppUpgradingDelegate.FertilizeCost
        {
            get
            {
                return FertilizeCost;
            }
        }
        #endregion
    }
}
