/*
 * Drives the board's city hall cell by mapping CityHallModel state and global user data onto
 * animator bools for collect-ready, upgrade-ready and upgrade-complete, and exposes revenue and
 * upgrade figures for the UI. Collecting revenue records a change event, updates the shared
 * last-collection time and re-checks upgrade readiness. An upgrade runs in a fixed order:
 * BeginUpgrade, then a progress bar or SpeedupUpgrade, then OnProgressComplete, UpgradeComplete
 * (locks input and zooms), the celebration, the level-up view, and finally the camera undo that
 * restores input and fires CityHallLevelUpFlowComplete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.CellBoard;
using Belsavel.CellBoard.NPCs;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Crafting;
using Belsavel.Events;
using Belsavel.Game.Items;
using Belsavel.GlobalCraftQueue;
using Belsavel.InputHandling;
using Belsavel.Items;
using Belsavel.Rewards;
using Belsavel.UI;
using UnityEngine;
using Belsavel.Actions;
using Belsavel.Game.ChangeEvents;
using Belsavel.Audio;

namespace Belsavel.Game
{
    // Handles the city hall
    // - collect animation on idle
    // - upgarde ready animation when ready
    // - upgrade complete

    public class CityHallCellBehaviour : MonoBehaviour, IAppNotificationDataSource
    {
        /// <summary>
        /// Awake loads this controller from Resources and instantiates a copy, so each city hall
        /// animator has its own controller.
        /// </summary>
        const string ANIMATOR_STATE_MACHINE_NAME = "CityHallStateMachine";

        /// <summary>
        /// SetAnimationState uses these three names as animator bool parameters and clears all
        /// three before setting the requested one.
        /// </summary>
        const string COLLECT_READY_STATE_NAME = "ReadyToCollect";
        const string UPGRADE_READY_STATE_NAME = "UpgradeReady";
        const string UPGRADE_COMPLETE_STATE_NAME = "UpgradeComplete";
        const string IDLE_STATE_NAME = "Idle";

        // Animations for the hammer can be seen at animations -> vfx_animations
        const string kUpgradeFinishedAnimationControllerPath = "Animations/vfx_animations/vfx_boooing_AC";
        

        private Animator _animator;
        private ProgressBarViewController _progressBarViewController;
        /// <summary>
        /// Built in Awake from the cell's item id and cell id. It supplies level, revenue and
        /// upgrade timing to almost every member below.
        /// </summary>
        private CityHallModel _model;
        private CTATappableBehaviour _cta;
        private Cell _cell;

        /// <summary>
        /// Invoked last in OnCameraUndoComplete, after interaction has been restored, to mark the
        /// end of the whole level-up flow.
        /// </summary>
        public static S8Event CityHallLevelUpFlowComplete = new S8Event();
        /// <summary>
        /// Starts as an empty delegate so SetAnimationState can invoke it without a null check. It
        /// fires after each state change made there.
        /// </summary>
        public static Action OnCityHallStateChanged = () => { };

        /// <summary>
        /// Created in Awake with this component as its data source, and disposed in OnDestroy.
        /// </summary>
        private AppLocalNotificationGenerator _notifGenerator;
        /// <summary>
        /// Kept so that OnCityHallLevelUpDismiss undoes the same zoom that UpgradeComplete started.
        /// </summary>
        private GameActionZoomToTransformAndRotate _cameraAction;
        /// <summary>
        /// Non-null only while SetInteractionEnabled(false) is blocking touches. It stops a second
        /// blocker from being presented.
        /// </summary>
        private TouchEatingViewController _touchEatingViewController;
        /// <summary>
        /// Held from presentation until the camera undo finishes, so OnCameraUndoComplete can tell
        /// the view that its dismissal is done.
        /// </summary>
        private CityHallLevelUpViewController _levelUpViewController;


        #region Properties
        public ulong CellId
        {
            get { return _cell.CellId; }
        }

        public Transform CTATransform
        {
            get { return _cta.CTATransform; }
        }
        #endregion Properties

        /// <summary>
        /// Asks the shared board for at most one cell in the CityHall category and maps that
        /// message to a live Cell. Returns null if either lookup finds nothing; otherwise returns
        /// the cell's CityHallCellBehaviour.
        /// </summary>
        public static CityHallCellBehaviour GetDefaultCellBehaviour()
        {
            // There should only be one city hall on board
            ICellMessage cityHallCellMsg = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellsWithItemCategory((int)AppItem.ItemCategory.CityHall, 1).GetFirst();

            if (cityHallCellMsg == null)
            {
                return null;
            }
            
            Cell cityHallCell = Cell.GetCellWithCellId(cityHallCellMsg.BaseCell.cellId);
            if (cityHallCell == null)
            {
                return null;
            }

            return cityHallCell.GetRequiredComponent<CityHallCellBehaviour>();
        }

        /// <summary>
        /// For example, a base item id of 40 and level 3 give "item_40_3".
        /// </summary>
        public static string CityHallItemPrefabName(int itemId, int cityHallLevel)
        {
            return "item_" + ItemUpgradeManager.Instance.BaseItemId(itemId) + "_" + cityHallLevel;
        }
        
        private void Awake()
        {
            // The cell and model come first because the upgrade properties checked at the end of
            // Awake read _model.
            _cell = this.gameObject.GetComponent<Cell>();
            _model = new CityHallModel(_cell.ItemId, _cell.CellId);
            _cell.CellItemLoaded += HandleCellItemLoaded;

            _cta = this.gameObject.GetOrAddComponent<CTATappableBehaviour>();
            _animator = this.gameObject.GetOrAddComponent<Animator>();

            SelectableObject selectableBehavior = GetComponent<SelectableObject>();
            _animator.runtimeAnimatorController = Instantiate(Resources.Load<RuntimeAnimatorController>(ANIMATOR_STATE_MACHINE_NAME)) as RuntimeAnimatorController;

            // Every state machine behaviour on the controller gets the selectable object. Those
            // that also implement ICityHallStateMachineBehaviour get a back reference to this
            // component.
            SelectableObjectStateMachineBehaviour[] selectableBehaviors = _animator.GetBehaviours<SelectableObjectStateMachineBehaviour>();
            for (int i = 0; i < selectableBehaviors.Length; i++)
            {
                selectableBehaviors[i].SelectableObject = selectableBehavior;

                ICityHallStateMachineBehaviour cityHallBehavior = selectableBehaviors[i] as ICityHallStateMachineBehaviour;
                if (cityHallBehavior != null)
                {
                    cityHallBehavior.CityHallBehaviour = this;
                }
            }

            // Chooses the start state. A finished upgrade shows the complete state, and a running
            // upgrade rebuilds its progress bar. Otherwise the component listens for population
            // and mastery changes and checks readiness once now.
            if (UpgradeReadyToComplete)
            {
                SetAnimationState(UPGRADE_COMPLETE_STATE_NAME);
            }
            else if (UpgradeInProgress)
            {
                SetupUpgradeTimer();
            }
            else
            {
                AppItemSummaries.OnPopulationChanged += CheckUpgradeReady;
                AppItemSummaries.OnMasteryStarsChanged += HandleOnMasteryStarsChanged;
                CheckUpgradeReady();
            }

            // Registers the pivot as the point where collected revenue drops. OnDestroy removes it
            // again.
            Singleton<CityHallRevenueCollectManager>.Instance.AddRevenueDroppingTransform(_cell.pivot);
            _notifGenerator = AppLocalNotificationGeneratorFactory.CreateGenerator(this);        
        }

        /// <summary>
        /// Polled every frame and skipped while a finished upgrade waits. Once the city hall level
        /// reaches the suppression threshold and the model allows collection, this requests
        /// collect-ready on every frame the condition holds.
        /// </summary>
        void Update()
        {
            if (UpgradeReadyToComplete)
            {
                return;
            }
            
            if (GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.RevenueCollectionSuppressTillCityHallLevel && _model.CanCollectRevenue(TimeUtils.Now))
            {
                SetAnimationState(COLLECT_READY_STATE_NAME);
            }
        }

        /// <summary>
        /// Undoes what Awake set up: the CTA, coroutines, both summary listeners, the item-loaded
        /// handler, the revenue drop point and the notification generator.
        /// </summary>
        private void OnDestroy()
        {

            Destroy(_cta);
            StopAllCoroutines();
            AppItemSummaries.OnPopulationChanged -= CheckUpgradeReady;
            AppItemSummaries.OnMasteryStarsChanged -= HandleOnMasteryStarsChanged;

            if (_cell != null)
            {
                _cell.CellItemLoaded -= HandleCellItemLoaded;
            }

            Singleton<CityHallRevenueCollectManager>.Instance.RemoveFromRevenueDroppingTransform(_cell.pivot);

            if (_notifGenerator != null)
                _notifGenerator.Dispose();

        }

        /// <summary>
        /// Collect-ready is ignored below RevenueCollectionSuppressTillCityHallLevel. For example,
        /// with a threshold of 3 and level 2, the animator is untouched and OnCityHallStateChanged
        /// does not fire.
        /// </summary>
        private void SetAnimationState(string animationStateName)
        {
            if (animationStateName.Equals(COLLECT_READY_STATE_NAME) && 
                GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel < GameContextModel<AppConstantsMessage, AppConstants>.Instance.RevenueCollectionSuppressTillCityHallLevel)
            {
                return;
            }
            
            // Clearing all three first leaves at most one of them true after the call.
            _animator.SetBool(UPGRADE_READY_STATE_NAME, false);
            _animator.SetBool(UPGRADE_COMPLETE_STATE_NAME, false);
            _animator.SetBool(COLLECT_READY_STATE_NAME, false);
            
            _animator.SetBool(animationStateName, true);
            OnCityHallStateChanged();
        }

        #region Interface
        public int Level
        {
            get { return _model.CurrentLevel; }
        }

        public int NextLevel
        {
            get { return _model.NextLevel; }
        }

        /// <summary>
        /// The item id this city hall becomes at the next level, taken from the upgrade manager.
        /// </summary>
        public int UpgradedItemId
        {
            get { return ItemUpgradeManager.Instance.NextLevelItemId(_cell.item.ItemId); }
        }

        public long Revenue
        {
            get { return _model.GetRevenue(TimeUtils.Now, true); }
        }

        /// <summary>
        /// The next level's population requirement, or 0 when no further level exists.
        /// MasteryRequirement and Cost below follow the same pattern.
        /// </summary>
        public int PopulationRequirement
        {
            get
            {
                if (!UpgradeAvailable)
                    return 0;

                CityHallLevelMessage cityHallInfo = GameContextModel<CityHallLevelDictionaryMessage, CityHallLevelList>.Instance.LoadLevelInfoById(NextLevel);

                return cityHallInfo.requiredPopulation;
            }
        }

        public int MasteryRequirement
        {
            get
            {
                if (!UpgradeAvailable)
                    return 0;

                CityHallLevelMessage cityHallInfo = GameContextModel<CityHallLevelDictionaryMessage, CityHallLevelList>.Instance.LoadLevelInfoById(NextLevel);
                
                return cityHallInfo.requiredMasteryStars;
            }
        }

        public int Cost
        {
            get
            {
                if (!UpgradeAvailable)
                    return 0;

                CityHallLevelMessage cityHallInfo = GameContextModel<CityHallLevelDictionaryMessage, CityHallLevelList>.Instance.LoadLevelInfoById(NextLevel);

                return cityHallInfo.upgradeCoinCost;
            }
        }

        /// <summary>
        /// True once the model reports that the upgrade timer has run out at the current time.
        /// </summary>
        public bool UpgradeReadyToComplete
        {
            get { return _model.CanCompleteUpgrade(TimeUtils.Now); }
        }

        public bool UpgradeInProgress
        {
            get { return _model.isUpgradeInProgress(); }
        }

        // In adition to waiting for this returns true there are some requirements that need to be met before an upgrade
        // is actually started
        public bool UpgradeAvailable
        {
            get { return _model.HasUpgrade; }
        }

        public List<IAppItem> ItemsUnlockedNextLevel
        {
            get { return GetItemsUnlockedForLevel(NextLevel); }
        }

        public List<ItemQuantityMessage> ItemsGrantedNextLevel
        {
            get { return GetItemsGrantedForLevel(NextLevel); }
        }

        public string UpgradedCityHallItemPrefabName
        {
            get { return CityHallItemPrefabName(_cell.ItemId, NextLevel); }
        }

        /// <summary>
        /// The full build duration of the next level, used as the progress bar's total length. It
        /// is 0 when no upgrade is running.
        /// </summary>
        public long UpgradeTime
        {
            get
            {
                if (!UpgradeInProgress)
                {
                    return 0;
                }

                CityHallLevelMessage cityHallInfo = GameContextModel<CityHallLevelDictionaryMessage, CityHallLevelList>.Instance.LoadLevelInfoById(NextLevel);
                return cityHallInfo.buildMaturity;
            }
        }

        /// <summary>
        /// The model's remaining upgrade time, or 0 when no upgrade runs. It serves as the starting
        /// value of the progress bar.
        /// </summary>
        public long UpgradeTimeRemaining
        {
            get
            {
                if (!UpgradeInProgress)
                {
                    return 0;
                }
                return _model.UpgradeRemainingTime;
            }
        }

        public int UpgradeFertilizeCost
        {
            get
            {
                if (!UpgradeInProgress)
                {
                    return 0;
                }
                return _model.UpgradeFertilizeCost;
            }
        }

        /// <summary>
        /// The minimum accumulation time minus the time since the last collection. For example, a
        /// minimum of 3600, a last collect at 1000 and now at 2000 give 3600 - 1000 = 2600. The
        /// result turns negative once collection is overdue.
        /// </summary>
        public long TimeToCollection
        {
            get
            {
                int minRevenueAccumulationTime = GameContextModel<AppConstantsMessage, AppConstants>.Instance.MinRevenueAccumulationTime;
                UserGlobalCityHallInfoMessage userCityHallInfo = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.UserGlobalCityHallInfo;
                long lastCollectTime = userCityHallInfo.lastRevenueCollectionTime;

                return minRevenueAccumulationTime - (TimeUtils.Now - lastCollectTime);
            }
        }

        /// <summary>
        /// The revenue the model reports at the last collection time plus the minimum accumulation
        /// time, which is the earliest collection point.
        /// </summary>
        public long RevenueAtNextCollection
        {
            get
            {
                int minRevenueAccumulationTime = GameContextModel<AppConstantsMessage, AppConstants>.Instance.MinRevenueAccumulationTime;
                UserGlobalCityHallInfoMessage userCityHallInfo = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.UserGlobalCityHallInfo;
                long lastCollectTime = userCityHallInfo.lastRevenueCollectionTime;
                long nextCollectTime = lastCollectTime + minRevenueAccumulationTime;

                return _model.GetRevenue(nextCollectTime);
            }
        }
        #endregion Interface

        #region CityHall Level Scheduled Item Grants

        // Each city hall level has a set of scheduled item grants that are handed out when that city hall level is reached.

        public List<ItemQuantityMessage> GetItemsGrantedForLevel(int level)
        {
            // Returns an empty list when no further level exists, whatever level is asked for.
            // GetItemsUnlockedForLevel does the same.
            if (!UpgradeAvailable)
                return new List<ItemQuantityMessage>();

            List<ItemQuantityMessage> result = Singleton<AppScheduledItemGrantsManager>.Instance.GetItemsGrantedForCityHallLevel(level);

            return result;
        }

        public List<IAppItem> GetItemsUnlockedForLevel(int level)
        {
            if (!UpgradeAvailable)
                return new List<IAppItem>();
            
            List<IAppItem> items = ItemFactory.GetItems<IAppItem>().GetItemsUnlockedForCityHallLevel(level);
            // Appends the train station slot item when a train queue unlocks at that level.
            if (BaseGoodsProducerSlotsUnlockedForLevel(level)) 
            {
                IAppItem trainslotItem = ItemFactory.LoadById<IAppItem>(GameContextModel<AppConstantsMessage, AppConstants>.Instance.TrainStationSlotItemId);
                items.Add(trainslotItem);
            }
            return items;
        }
        
        public bool BaseGoodsProducerSlotsUnlockedForLevel(int level)
        {
            if (!UpgradeAvailable)
                return false;

            return GameContextModel<GlobalCraftQueueDictionaryMessage, AppGlobalCraftQueueList>.Instance.HasTrainQueueUnlockAtCityHallLevel(level);
        }
        
        /// <summary>
        /// Level 1 or lower yields no crafts. Otherwise the unlocked set is copied to a list whose
        /// order follows the HashSet.
        /// </summary>
        public List<AppCraftMessage> GetCraftsUnlockedForLevel(int level)
        {
            if (level <= 1)
            {
                return new List<AppCraftMessage>();
            }

            HashSet<AppCraftMessage> crafts = GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.GetCraftsUnlockedForCityHallLevel(level);
            return crafts.ToList();
        }
        #endregion
        
        #region Actions

        #region Collect Revenue
        /// <summary>
        /// Does nothing unless the model allows collection at the timestamp. Otherwise it stores
        /// the timestamp as the last collection time, queues a change event stamped with that time,
        /// clears collect-ready, drops the coins and rechecks upgrade readiness. The popup,
        /// broadcast and sound happen only for a positive amount.
        /// </summary>
        public void CollectRevenue(long timestamp)
        {
            if (!_model.CanCollectRevenue(timestamp))
            {
                return;
            }
            long revenueAmount = _model.GetRevenue(timestamp);
            UserGlobalCityHallInfoMessage userCityHall = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.UserGlobalCityHallInfo;
            userCityHall.lastRevenueCollectionTime = timestamp;
            
            var collectRevenueChangeEventMessage = new CollectRevenueChangeEventMessage(revenueAmount);
            collectRevenueChangeEventMessage.ChangeEventMessage.time = timestamp;
            Singleton<ChangeEventController>.Instance.AddChangeEvent(collectRevenueChangeEventMessage);

            // Must run before CheckUpgradeReady, which will not set upgrade-ready while the
            // collect-ready bool is still true.
            _animator.SetBool(COLLECT_READY_STATE_NAME, false);

            // The revenue is cast to int for the drop manager.
            Singleton<CityHallRevenueCollectManager>.Instance.CollectRevenue((int)revenueAmount);

            CheckUpgradeReady();

            if (revenueAmount > 0)
            {
                int masteryStars = GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.MasteredBusinessesCount.TotalValue;            
                RevenueCollectionViewController.Present(new RevenueCollectionViewController(revenueAmount, masteryStars), ViewPresentation.Immediate);
                EventManager.Broadcast(new CollectRevenueEvent());
                
                Singleton<AudioController>.Instance.PlaySFXForAction("cityHallRevenueCollection");
            }
        }
        #endregion

        public void HandleOnMasteryStarsChanged()
        {
            CheckUpgradeReady();
        }

        /// <summary>
        /// Sets upgrade-ready only when a further level exists and the population and mastery
        /// totals meet its requirements. It also requires that neither collect-ready nor
        /// upgrade-complete is set and no upgrade is running. If the requirements fail, an
        /// already-set upgrade-ready bool is cleared.
        /// </summary>
        public void CheckUpgradeReady()
        {
            // With no further level this branch is skipped; otherwise the upgrade-in-progress and
            // state checks below decide whether anything happens.
            if (UpgradeAvailable && GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.Population.TotalValue >= PopulationRequirement && GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.MasteryStars.TotalValue >= MasteryRequirement)
            {
                if (!_animator.GetBool(COLLECT_READY_STATE_NAME) &&
                    !_animator.GetBool(UPGRADE_COMPLETE_STATE_NAME) &&
                    !_model.isUpgradeInProgress()
                ) 
                {
                    SetAnimationState(UPGRADE_READY_STATE_NAME);
                }
            }
            else if(_animator.GetBool(UPGRADE_READY_STATE_NAME))
            {
                _animator.SetBool(UPGRADE_READY_STATE_NAME, false);
            }
        }

        #region Contextual Actions

        #region Training Building To New Level
        // When training, Cell goes into upgrade mode,
        // constantly checking to see if upgrade is complete and then tapping will call "UpgradeComplete()"
        public void BeginUpgrade()
        {
            // The Idle request clears the ready bools. The progress bar is created only when the
            // model accepted the upgrade.
            if (_model.UpgradeBuilding())
            {
                SetAnimationState(IDLE_STATE_NAME);
                SetupUpgradeTimer();
            }
        }

        private void SetupUpgradeTimer()
        {
            // The bar starts from the remaining time out of the total build time, so an upgrade
            // restored in Awake resumes part-way. The bar calls OnProgressComplete when it
            // finishes.
            _progressBarViewController = new ProgressBarViewController(_cell.pivot.gameObject, UpgradeTimeRemaining, UpgradeTime, Vector3.zero, OnProgressComplete);
            ProgressBarViewController.PresentViewAtBottomOfHierarchy(_progressBarViewController);
        }

        /// <summary>
        /// Finishes the upgrade timer through the model and takes the same completion path as the
        /// progress bar. It returns true in every case.
        /// </summary>
        public bool SpeedupUpgrade()
        {
            Cell cell = gameObject.GetComponent<Cell>();
            _model.UpgradeSpedUp(TimeUtils.Now, cell);
            OnProgressComplete();
            return true;
        }

        /// <summary>
        /// Shows the complete state and dismisses the bar if one exists. Setting the field to null
        /// stops a later call from dismissing it again.
        /// </summary>
        public void OnProgressComplete()
        {
            SetAnimationState(UPGRADE_COMPLETE_STATE_NAME);

            if (_progressBarViewController != null)
            {
                _progressBarViewController.Dismiss();
                _progressBarViewController = null;
            }
        }

        #endregion

        #region Upgrade Complete Beginning
        // When training is complete and the object is tapped
        // - UpgradeComplete() function will be called

        private string UpgradeCompleteParticleName()
        {           
            return "vfx_cityhall_upgrade";
        }
        
        /// <summary>
        /// Runs when the zoom started by UpgradeComplete finishes. It unsubscribes first so that
        /// later camera actions do not replay the celebration.
        /// </summary>
        private void PlayUpgradeCompleteCelebration()
        {
            GameActionZoomToTransformAndRotate.CameraActionFinished -= PlayUpgradeCompleteCelebration;
            
            Singleton<AudioController>.Instance.PlaySFXForAction("cityHallLevelUp");
            
            var particleName = UpgradeCompleteParticleName();
            var loader = this.gameObject.AddComponent<PrefabLoader>();
            // Places the loaded effect at the pivot, then waits for the longest
            // duration-plus-start-delay among its particle systems. For example, 2s+0.5s and 3s+0s
            // give a 3s wait. With no particle systems the level-up view opens at once. The loader
            // component is removed afterwards.
            loader.InstantiateObject(particleName, (obj) =>
            {
                obj.transform.position = _cell.pivot.position;
                
                // find the particle in here with the longest duration and block until it hits that point
                var particles = obj.GetComponentsInChildren<ParticleSystem>();
                if (particles != null && particles.Length > 0)
                {
                    float maxTime = 0.0f;
                    for (int i = 0; i < particles.Length; i++)
                    {
                        float time = particles[i].duration + particles[i].startDelay;
                        maxTime = time > maxTime ? time : maxTime;
                    }

                    DelayedAction da = new DelayedAction(OnUpgradeAnimationComplete, maxTime);
                    StartCoroutine(da.ProcessAfterDelay());
                }
                else
                {
                    OnUpgradeAnimationComplete();
                }

                Destroy(loader);
            });

            // Reloads the cell's item for the new level. PlayCityHallCompleteAnimation runs when
            // that load completes.
            _cell.RefreshCellItem(true);
            _cell.CellItemLoaded += PlayCityHallCompleteAnimation;
            _animator.SetBool(UPGRADE_COMPLETE_STATE_NAME, false);

            // Only if a further level exists, resubscribes the listeners and checks readiness at
            // once. Removing each handler before adding it keeps handlers from being added twice.
            if (UpgradeAvailable)
            {
                AppItemSummaries.OnPopulationChanged -= CheckUpgradeReady;
                AppItemSummaries.OnMasteryStarsChanged -= HandleOnMasteryStarsChanged;

                AppItemSummaries.OnPopulationChanged += CheckUpgradeReady;
                AppItemSummaries.OnMasteryStarsChanged += HandleOnMasteryStarsChanged;

                CheckUpgradeReady();
            }
        }

        /// <summary>
        /// Commits the upgrade in the model, then blocks touches, CTAs, interactive rewards,
        /// progress bars and background views. It hides the HUD and zooms to the pivot, and the
        /// celebration is chained to the end of the zoom.
        /// </summary>
        public void UpgradeComplete()
        {
            // Upgrade the model
            _model.UpgradeCompleted(TimeUtils.Now, _cell);
            
            // disable interaction
            SetInteractionEnabled(false);
            CTABehaviour.DisableCTAs();
            InteractiveReward.DisableInteractiveRewards();
            ProgressBarView.DisableProgressBars();
            Singleton<ViewPresentationManager>.Instance.PauseBackgroundViewPresentation();

            Singleton<HUDStack>.Instance.Push<HUDStack.State>(HUDStack.State.Hidden);
            GameActionZoomToTransformAndRotate.CameraActionFinished += PlayUpgradeCompleteCelebration;

            Vector3 cameraRotation = new Vector3(29.45f, 225.0f, 0.0f);

            _cameraAction = new GameActionZoomToTransformAndRotate(_cell.pivot, 10.75f, cameraRotation, new Vector3(0, 0, 0));
            _cameraAction.Execute();
        }
        #endregion

        #region Upgrade Complete End
        // Called after the celebration to display the level up
        private void OnUpgradeAnimationComplete()
        {
            // Builds the level-up view from the unlock, grant and craft lists for Level.
            // OnCityHallLevelUpDismiss is its dismiss callback.
            _levelUpViewController = new CityHallLevelUpViewController(GetItemsUnlockedForLevel(Level), GetItemsGrantedForLevel(Level), GetCraftsUnlockedForLevel(Level), Level, OnCityHallLevelUpDismiss);
            CityHallLevelUpViewController.Present(_levelUpViewController, ViewPresentation.Immediate);
        }

        /// <summary>
        /// Restores the HUD and starts undoing the zoom. The remaining teardown waits until the
        /// undo has finished.
        /// </summary>
        private void OnCityHallLevelUpDismiss()
        {
            Singleton<HUDStack>.Instance.Remove<HUDStack.State>(HUDStack.State.Hidden);
            GameActionZoomToTransformAndRotate.CameraUndoActionFinished += OnCameraUndoComplete;
            _cameraAction.Undo();
        }

        /// <summary>
        /// Reverses each lock applied in UpgradeComplete, then fires CityHallLevelUpFlowComplete
        /// last so that listeners see interaction already restored.
        /// </summary>
        private void OnCameraUndoComplete()
        {
            GameActionZoomToTransformAndRotate.CameraUndoActionFinished -= OnCameraUndoComplete;

            if (_levelUpViewController != null)
            {
                _levelUpViewController.OnDismissActionComplete();
            }
            _levelUpViewController = null;

            // reenable interaction
            SetInteractionEnabled(true);
            CTABehaviour.EnableCTAs();
            InteractiveReward.EnableInteractiveRewards();
            ProgressBarView.EnableProgressBars();
            Singleton<ViewPresentationManager>.Instance.ResumeBackgroundViewPresentation();

            // keep going with rest of the coreloop now
            CityHallLevelUpFlowComplete.Invoke();
        }
        #endregion
        #endregion

        #endregion

        #region Celebration Animation
        /// <summary>
        /// Adds a one-shot bounce to the newly loaded item model. It unsubscribes itself so the
        /// bounce plays only for this reload.
        /// </summary>
        private void PlayCityHallCompleteAnimation(Cell sender)
        {
            OneShotAnimation barnBounceAnimation = _cell.item.LoadedItem.AddComponent<OneShotAnimation>();
            barnBounceAnimation.animationControllerPath = kUpgradeFinishedAnimationControllerPath;
            barnBounceAnimation.Play();

            _cell.CellItemLoaded -= PlayCityHallCompleteAnimation;
        }
        #endregion

        #region CTA
        public void ShowCTA(string ctaStateName, ICTATap del)
        {
            _cta.ShowTappableCTAForState(ctaStateName, del);
        }

        public void HideCTA()
        {
            _cta.HideCTA();
        }

        /// <summary>
        /// Refreshes the CTA container each time the cell's item is loaded again.
        /// </summary>
        private void HandleCellItemLoaded(Cell sender)
        {
            if (_cta != null)
            {
                _cta.RefreshContainer();
            }
        }
        #endregion
        
        #region Local Notifications
        /// <summary>
        /// Returns a single revenue notification, delayed by the model's time until revenue reaches
        /// its maximum.
        /// </summary>
        public List<AppScheduledLocalNotification> GetScheduledNotification()
        {
            List<AppScheduledLocalNotification> returnedNotifs = new List<AppScheduledLocalNotification>();
            long delay = _model.TimeUntilRevenueMaxed();
            AppScheduledLocalNotification revenueCollecNotif = new AppScheduledLocalNotification(5,
                                                                                                  5,
                                                                                                  delay,
                                                                                                  0,
                                                                                                  false,
                                                                                                  "LN:CITYHALL:REVENUE");
            returnedNotifs.Add(revenueCollecNotif);
            return returnedNotifs;
        }
        #endregion

        /// <summary>
        /// Blocks touches by presenting a touch-eating view above the UI, and unblocks by
        /// dismissing it. A repeated call with the same value changes nothing.
        /// </summary>
        private void SetInteractionEnabled(bool enabled, float dismissDelay = 0f)
        {
            if (enabled)
            {
                if (_touchEatingViewController != null)
                {
                    _touchEatingViewController.Dismiss();
                    _touchEatingViewController = null;
                }
            }
            else
            {
                if (_touchEatingViewController == null)
                {
                    _touchEatingViewController = new TouchEatingViewController(TouchEatingViewController.Type.AboveUI, dismissDelay);
                    TouchEatingViewController.Present(_touchEatingViewController);
                }
            }
        }
    }
}
