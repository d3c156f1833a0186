/*
 * Runs the main heads-up display. Present creates the "HUDRootView" popup through the main view
 * manager, configures its HUDView with this controller, and subscribes to currency, storage,
 * quest, social, population, container and bundle-pack events; each handler calls the matching
 * Refresh method on the view. The view pulls its numbers back through the public getters, which
 * read display values, game-context models and board storage. A HUDStack of states decides when
 * attached HUD manager views are hidden. OnViewDismiss undoes everything ShowView and
 * OnViewShowBegin set up: it resets the stack, cleans up the shop and world event sub-controllers,
 * and removes every listener.
 */
using System;
using System.Collections.Generic;
using Belsavel.Actions;
using Belsavel.BundlePacks;
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.Game.WorldEvent;
using Belsavel.GameModes;
using Belsavel.Items;
using Belsavel.Quests;
using Belsavel.Social;
using Belsavel.UI;
using UnityEngine;
using Object = UnityEngine.Object;
using Belsavel.CellBoard;
using Belsavel.InputHandling;
using Belsavel.Core.GameContext;

namespace Belsavel.Game
{
    public class HUDViewController : IViewEventSubscriber, IViewShowBeginSubscriber, IViewDismissSubscriber
    {
        /// <summary>
        /// Category ids passed to BoardStorageManager.GetStorageCellForType. The crafting id backs
        /// both the crafting storage dialog and the crafting count and capacity getters. The
        /// base-good id backs only the goods capacity getter.
        /// </summary>
        private const int kCraftingStorageCategory = 1;
        private const int kBaseGoodStorageCategory = 2;

        public const string kContextualCellBoundsKey = "HUD_CONTEXTUAL_CELL_BOUNDS";
        public const string kCashImageRegistryKey = "HUD_CASH_IMAGE";  
        public const string kGemImageRegistryKey = "HUD_GEM_IMAGE";
        public const string kBoardwalkTicketsImageRegistryKey = "HUD_BOARDWALK_TICKETS_IMAGE";  
        public const string kRawGoodsRegistryKey = "HUD_RAW_GOODS_IMAGE";
        public const string kMasteryStarRegistryKey = "HUD_MASTERY_STAR_IMAGE";
        public const string kPopulationImageRegistryKey = "HUD_POPULATION_IMAGE";
        public const string kStorageFlyingObjectTargetRegistryKey = "HUD_STORAGE_FLYING_OBJECT_TARGET";
        public const string kRepairOrderSetFlyingObjectTargetRegistryKey = "HUD_REPAIR_ORDER_SET_FLYING_OBJECT_TARGET";

        /// <summary>
        /// Assigned inside the creation callback in ShowView before AddListeners runs. Every
        /// handler below dereferences it without a null check, so listeners must not be registered
        /// any earlier.
        /// </summary>
        private HUDView _hudView;
        /// <summary>
        /// Non-null exactly while the attached HUD manager views are hidden because the state stack
        /// has left Idle. Keeping the action lets Undo restore the canvas group properties it
        /// changed.
        /// </summary>
        private GameActionSetCanvasGroupProperties _hideViewManagerAction;
        /// <summary>
        /// Cached badge count. Null means SocialNotificationCount recomputes it from the gifting
        /// model on the next read. Opening the social dialog sets it to zero, which hides the
        /// message-center notification.
        /// </summary>
        private int? _socialNotificationCount;
        private HUDShopButtonViewController _shopViewController;
        private WorldEventHUDViewController _worldEventHUDViewController;
        /// <summary>
        /// Reads the indicator model owned by the QuestUIManager singleton on every access; this
        /// controller only forwards quest events into it.
        /// </summary>
        public QuestStatusIndicatorModel QuestStatusIndicatorModel { get { return Singleton<QuestUIManager>.Instance.QuestStatusIndicatorModel; } }
        public QuestStatusIndicatorModel.QuestStatus QuestStatus { get { return this.QuestStatusIndicatorModel.CurrentQuestStatus; } }

        #region Public API

        /// <summary>
        /// A null callback is replaced by a no-op so ShowView can invoke it unconditionally.
        /// </summary>
        public static void Present(HUDViewController controller, Action onViewShownCallback = null)
        {
            onViewShownCallback = onViewShownCallback ?? (() => { });

            controller.ShowView(onViewShownCallback);
        }

        /// <summary>
        /// All setup runs inside the popup creation callback, in an order that matters. Both
        /// HUDStack state types are seeded before Configure so the view can read a current state.
        /// Listeners are added only after _hudView is assigned. The controller subscribes to view
        /// events before Show so that OnViewShowBegin reaches it. The caller's callback runs last,
        /// once the popup has been shown.
        /// </summary>
        private void ShowView(Action onViewShownCallback)
        {
            ViewManagerExtensions.Create<Popup>(ViewManagerRegistry.MainViewManager, "HUDRootView", (popup) =>
            {
                // Seeds each stack with its base state (Idle, Visible). IsInIdleState and
                // RefreshAnimationState read the top of these stacks.
                Singleton<HUDStack>.Instance.Initialize<HUDStack.State>(new HUDStack.State[]{HUDStack.State.Idle});
                Singleton<HUDStack>.Instance.Initialize<HUDStack.WorldEventState>(new HUDStack.WorldEventState[]{HUDStack.WorldEventState.Visible});

                _hudView = popup.GetComponent<HUDView>();
                _hudView.Configure(this);

                // On Android, the back button pressed while only the HUD is up quits the app.
                _hudView.GetOrAddComponent<AndroidBackButtonCallbackBehaviour>().Callback = new AndroidBackButtonCallbackQuit();

                AddListeners();

                popup.SubscribeToViewEvents(this);
                popup.Show();

                onViewShownCallback();
            });
        }

        #region IViewShowBeginSubscriber

        /// <summary>
        /// Creates and presents the shop button controller, then checks world event visibility. The
        /// order matters because RefreshWorldEventVisibility requires the shop controller, which it
        /// passes to the world event HUD.
        /// </summary>
        public void OnViewShowBegin(GameObject view)
        {
            _shopViewController = new HUDShopButtonViewController(_hudView.ShopButtonContainer);
            HUDShopButtonViewController.Present(_shopViewController);
            RefreshWorldEventVisibility();
        }

        #endregion

        #region IViewDismissSubscriber

        /// <summary>
        /// The HUDStack singleton may already be gone during teardown, hence the null check before
        /// Reset. Sub-controllers are cleaned up and nulled so a later show starts fresh.
        /// </summary>
        public void OnViewDismiss(GameObject view)
        {
            if(Singleton<HUDStack>.Instance != null)
            {
                Singleton<HUDStack>.Instance.Reset();
            }

            if(_shopViewController != null)
            {
                _shopViewController.Cleanup();
                _shopViewController = null;
            }

            if(_worldEventHUDViewController != null)
            {
                _worldEventHUDViewController.Dismiss();
                _worldEventHUDViewController = null;
            }

            // Must stay in step with AddListeners. A subscription added there but not removed here
            // would keep calling Refresh on a dismissed view.
            RemoveListeners();
            view.GetComponent<Popup>().UnsubscribeToViewEvents(this);
        }

        #endregion

        /// <summary>
        /// Static events and display-value callbacks hold references to this instance until
        /// RemoveListeners runs in OnViewDismiss.
        /// </summary>
        private void AddListeners()
        {
            Singleton<HUDStack>.Instance.RegisterListener<HUDStack.State>(OnStateStackChanged);
            Singleton<HUDStack>.Instance.RegisterListener<HUDStack.WorldEventState>(OnWorldEventStateChanged);

            StorageModel.OnStorageUpdated += OnStorageUpdated;

            LegacyCurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged += HandleOnUserCurrencyChanged;
            CurrencyShopViewController.OnPurchaseConfirmed += OnCurrencyChanged;
            NotEnoughGemsViewController.OnPurchaseComplete += OnCurrencyChanged;
            QuestManager.OnQuestTaskProgress += OnQuestProgress;
            QuestManager.OnQuestStarted += OnQuestStarted;
            AppUserInfo.OnAppUserInfoChanged += OnAppUserInfoChanged;

            FacebookManager.OnLoginSuccess += OnFBLoginUpdate;
            FacebookManager.OnLogoutSuccess += OnFBLogoutUpdate;

            AppItemSummaries.OnPopulationChanged += OnPopulationChanged;
            CityHallCellBehaviour.OnCityHallStateChanged += OnCityHallStateChanged;

            ContainerModel.OnContainerItemAddedToSlot += OnContainerStorageChanged;
            ContainerCellBehaviour.OnContainerRegisteredForContainerEditMode += OnContainerRegisteredForContainerEditMode;

            BundlePacksManager.OnBundlePacksUpdated += OnBundlePacksUpdated;

            // Display-value callbacks pass a bool flag that every handler here ignores; each one
            // simply refreshes its part of the view.
            DisplayValueManager.RegisterOnValueChanged<int>(DisplayValueManager.kCashKey, OnCashChanged);
            DisplayValueManager.RegisterOnValueChanged<int>(DisplayValueManager.kFavorKey, OnFavorChanged);
            DisplayValueManager.RegisterOnValueChanged<int>(AppDisplayValueManager.kBaseGoodsStorageKey, OnStorageDisplayValueChanged);
            // Boardwalk tickets go to OnUserCurrencyChanged, which refreshes only the ticket
            // display. It is a different handler from HandleOnUserCurrencyChanged.
            DisplayValueManager.RegisterOnValueChanged<int>(AppDisplayValueManager.kBoardwalkTicketsKey, OnUserCurrencyChanged);
            DisplayValueManager.RegisterOnValueChanged<int>(AppDisplayValueManager.kMasteryStarsKey, OnMasteryStarChanged);
        }

        /// <summary>
        /// Mirror of AddListeners, one removal for each registration, against the same singletons
        /// and static events.
        /// </summary>
        private void RemoveListeners()
        {
            Singleton<HUDStack>.Instance.UnregsiterListener<HUDStack.State>(OnStateStackChanged);
            Singleton<HUDStack>.Instance.UnregsiterListener<HUDStack.WorldEventState>(OnWorldEventStateChanged);

            StorageModel.OnStorageUpdated -= OnStorageUpdated;

            LegacyCurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged -= HandleOnUserCurrencyChanged;
            CurrencyShopViewController.OnPurchaseConfirmed -= OnCurrencyChanged;
            NotEnoughGemsViewController.OnPurchaseComplete -= OnCurrencyChanged;
            QuestManager.OnQuestTaskProgress -= OnQuestProgress;
            QuestManager.OnQuestStarted -= OnQuestStarted;
            AppUserInfo.OnAppUserInfoChanged -= OnAppUserInfoChanged;

            FacebookManager.OnLoginSuccess -= OnFBLoginUpdate;
            FacebookManager.OnLogoutSuccess -= OnFBLogoutUpdate;

            AppItemSummaries.OnPopulationChanged -= OnPopulationChanged;
            CityHallCellBehaviour.OnCityHallStateChanged -= OnCityHallStateChanged;

            ContainerModel.OnContainerItemAddedToSlot -= OnContainerStorageChanged;
            ContainerCellBehaviour.OnContainerRegisteredForContainerEditMode -= OnContainerRegisteredForContainerEditMode;

            BundlePacksManager.OnBundlePacksUpdated -= OnBundlePacksUpdated;

            DisplayValueManager.UnregisterOnValueChanged<int>(DisplayValueManager.kCashKey, OnCashChanged);
            DisplayValueManager.UnregisterOnValueChanged<int>(DisplayValueManager.kFavorKey, OnFavorChanged);
            DisplayValueManager.UnregisterOnValueChanged<int>(AppDisplayValueManager.kBaseGoodsStorageKey, OnStorageDisplayValueChanged);
            DisplayValueManager.UnregisterOnValueChanged<int>(AppDisplayValueManager.kBoardwalkTicketsKey, OnUserCurrencyChanged);
            DisplayValueManager.UnregisterOnValueChanged<int>(AppDisplayValueManager.kMasteryStarsKey, OnMasteryStarChanged);
        }

        /// <summary>
        /// Updates the shared indicator model first, so the view refresh that follows reads the new
        /// quest status.
        /// </summary>
        private void OnQuestProgress(IQuestTask task)
        {
            this.QuestStatusIndicatorModel.OnQuestProgress(task);
            _hudView.RefreshQuestStatusIndicator();
        }

        private void OnQuestStarted(IQuest quest)
        {
            this.QuestStatusIndicatorModel.OnQuestStarted(quest);
            _hudView.RefreshQuestStatusIndicator();
        }

        /// <summary>
        /// Called on every push or pop of the HUD state stack. On leaving Idle, the attached views
        /// are hidden once; the null guard stops a second push from stacking another action over
        /// the first. On returning to Idle, the hide is undone and the quest indicator refreshed,
        /// because ShouldShowQuestArrow depends on the idle state. Example: Idle then push A hides
        /// the views; push B does nothing; pop B leaves A on top, so nothing changes; pop A undoes
        /// the hide.
        /// </summary>
        private void OnStateStackChanged(ListenerStackActionType action, int index)
        {
            _hudView.RefreshAnimationState(typeof(HUDStack.State));

            GameObject[] hiddenHUDElements = _hudView.AttachedHUDManagerViews;

            if(!IsInIdleState)
            {
                if(_hideViewManagerAction == null)
                {
                    // Alpha zero with interaction off hides the views and also stops them taking
                    // input.
                    _hideViewManagerAction = new GameActionSetCanvasGroupProperties(hiddenHUDElements);
                    _hideViewManagerAction.alpha = 0;
                    _hideViewManagerAction.interactable = false;
                    _hideViewManagerAction.Execute();
                }
            }
            else
            {
                if(_hideViewManagerAction != null)
                {
                    _hideViewManagerAction.Undo();
                    _hideViewManagerAction = null;
                }

                _hudView.RefreshQuestStatusIndicator();
            }
        }

        private void OnWorldEventStateChanged(ListenerStackActionType action, int index)
        {
            _hudView.RefreshAnimationState(typeof(HUDStack.WorldEventState));
        }

        /// <summary>
        /// Only Cash and Gold are handled, and Gold drives the favor display. Any other currency
        /// type changes nothing here.
        /// </summary>
        private void HandleOnUserCurrencyChanged(CurrencyType currencyType)
        {
            switch(currencyType)
            {
                case CurrencyType.Cash:
                    _hudView.RefreshCash();
                    break;

                case CurrencyType.Gold:
                    _hudView.RefreshFavor();
                    break;
            }
        }

        private void OnCashChanged(bool adjusted)
        {
            _hudView.RefreshCash();
        }

        private void OnFavorChanged(bool adjusted)
        {
            _hudView.RefreshFavor();
        }

        /// <summary>
        /// Purchases from the currency shop or the not-enough-gems dialog may change either
        /// currency, so both displays are refreshed.
        /// </summary>
        private void OnCurrencyChanged()
        {
            _hudView.RefreshCash();
            _hudView.RefreshFavor();
        }

        private void OnUserCurrencyChanged(bool adjusted)
        {
            _hudView.RefreshBoardwalkTickets();
        }

        /// <summary>
        /// A city hall level change also refreshes population and mastery, because their "needed"
        /// values are looked up for the level after the current one.
        /// </summary>
        private void OnAppUserInfoChanged(AppUserInfo.AppUserInfoKeyType keyUpdated)
        {
            switch(keyUpdated)
            {
                case AppUserInfo.AppUserInfoKeyType.CityHallLevel:
                    _hudView.RefreshCityHallLevel();
                    _hudView.RefreshPopulation();
                    _hudView.RefreshMastery();
                    break;

                case AppUserInfo.AppUserInfoKeyType.SocialPoint:
                    _hudView.RefreshSocial();
                    break;
            }
        }

        private void OnStorageDisplayValueChanged(bool adjusted)
        {
            _hudView.RefreshGoodsStorage();
        }

        private void OnStorageUpdated()
        {
            _hudView.RefreshGoodsStorage();
        }

        /// <summary>
        /// Login also refreshes favor as well as the social buttons. Logout refreshes only the
        /// social buttons.
        /// </summary>
        private void OnFBLoginUpdate()
        {
            _hudView.RefreshFavor();
            _hudView.RefreshSocial();
        }

        private void OnFBLogoutUpdate()
        {
            _hudView.RefreshSocial();
        }

        private void OnPopulationChanged()
        {
            _hudView.RefreshPopulation();
        }

        private void OnMasteryStarChanged(bool adjusted)
        {
            _hudView.RefreshMastery();
        }

        private void OnCityHallStateChanged()
        {
            _hudView.RefreshProgressBarAnimationState();
        }

        /// <summary>
        /// Container capacity is refreshed only while house or business container edit mode is
        /// active. The optional parameters let OnContainerRegisteredForContainerEditMode call this
        /// with no arguments.
        /// </summary>
        private void OnContainerStorageChanged(AppCellMessage addedAppCellMessage = null, AppCellMessage sender = null)
        {
            if(GameMode.IsActive<HouseContainerEditMode>() || GameMode.IsActive<BusinessContainerEditMode>())
            {
                _hudView.RefreshContainerCapacity();
            }
        }

        private void OnContainerRegisteredForContainerEditMode()
        {
            OnContainerStorageChanged();
        }

        /// <summary>
        /// A bundle pack update triggers a full view refresh rather than a single element.
        /// </summary>
        private void OnBundlePacksUpdated()
        {
            _hudView.Refresh();
        }

        #region Button Events

        /// <summary>
        /// Each dialog opener first clears the board selection, so no selected cell stays active
        /// behind the dialog.
        /// </summary>
        public void OpenSettingsDialog()
        {
            Singleton<SelectionManager>.Instance.Deselect();
            SettingsViewController.Present(new SettingsViewController(), ViewPresentation.Immediate);
        }

        /// <summary>
        /// Three-way choice. If social login is unsupported, a coming-soon dialog is shown. If the
        /// user is connected, the badge count is reset to zero and the social dialog opens.
        /// Otherwise the login dialog is shown.
        /// </summary>
        public void OpenSocialGiftDialog()
        {
            Singleton<SelectionManager>.Instance.Deselect();
            if(IsFacebookSupported == false)
            {
                SocialComingSoonViewController.Present(new SocialComingSoonViewController(), ViewPresentation.Immediate);
            }
            else if(IsSocialConnected)
            {
                _socialNotificationCount = 0;
                SocialViewController.Present(new SocialViewController(), ViewPresentation.Immediate);
            }
            else
            {
                FBLoginViewController.Present(new FBLoginViewController(), ViewPresentation.Immediate);
            }
        }

        public void OpenNeighborDialog()
        {
            Singleton<SelectionManager>.Instance.Deselect();
            SocialComingSoonViewController.Present(new SocialComingSoonViewController(), ViewPresentation.Immediate);
        }

        /// <summary>
        /// The coin shop is gated on the user's level, not the city hall level. Example: with
        /// HomeFavorButtonMinLevel 5, a level 4 user gets a locked message built from the coin
        /// store name and 5; a user at level 5 or above gets the shop with gems off.
        /// </summary>
        public void OpenCoinShopDialog()
        {
            Singleton<SelectionManager>.Instance.Deselect();
            if(GameContextModel<IUserInfoMessage, UserInfo>.Instance.Level >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.HomeFavorButtonMinLevel)
            {
                CurrencyShopViewController.Instance.ShowingGems = false;
                CurrencyShopViewController.Instance.Present(ViewPresentation.Immediate);
            }
            else
            {
                string messageContent = string.Format(AppSharedStrings.ItemLockedMessageFormat, AppSharedStrings.CoinStore, GameContextModel<AppConstantsMessage, AppConstants>.Instance.HomeFavorButtonMinLevel);
                MessageViewController messageViewController = new MessageViewController(AppSharedStrings.FailMessageTitle, messageContent,"MessageDialog", null, null, null, null, false, true, true);
                MessageViewController.Present(messageViewController, ViewPresentation.Immediate);
            }
        }

        /// <summary>
        /// Same level gate as the coin shop. The shared shop instance is switched to gems before it
        /// is presented.
        /// </summary>
        public void OpenGemShopDialog()
        {
            Singleton<SelectionManager>.Instance.Deselect();
            if(GameContextModel<IUserInfoMessage, UserInfo>.Instance.Level >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.HomeFavorButtonMinLevel)
            {
                CurrencyShopViewController.Instance.ShowingGems = true;
                CurrencyShopViewController.Instance.Present(ViewPresentation.Immediate);
            }
            else
            {
                string messageContent = string.Format(AppSharedStrings.ItemLockedMessageFormat, AppSharedStrings.GemStore, GameContextModel<AppConstantsMessage, AppConstants>.Instance.HomeFavorButtonMinLevel);
                MessageViewController messageViewController = new MessageViewController(AppSharedStrings.FailMessageTitle, messageContent, "MessageDialog", null, null, null, null, false, true, true);
                MessageViewController.Present(messageViewController, ViewPresentation.Immediate);
            }
        }

        /// <summary>
        /// A view is logged on every press. The quest UI opens at the indicator's current quest
        /// only when the visible quest list is non-empty; otherwise a no-quest message appears.
        /// </summary>
        public void OpenQuestDialog()
        {
            Singleton<SelectionManager>.Instance.Deselect();
            List<IQuest> importantQuests = Singleton<VisibleQuestList>.Instance.QuestList;
            AppQuestUtils.LogQuest("QuestHUDIcon", string.Empty, "View", string.Empty, 0, 0, 0, 0);

            if(importantQuests.Count > 0)
            {
                AppQuestUtils.EntryChannel = "QuestHUDIcon";
                Singleton<QuestUIManager>.Instance.ShowQuestUI(this.QuestStatusIndicatorModel.CurrentQuestId);
            }
            else
            {
                MessageViewController viewController = new MessageViewController(AppSharedStrings.QuestNoQuestHeader, AppSharedStrings.QuestNoQuestMessage,
                                                                                 "MessageDialog", null, null, null, null, false, true, true);
                MessageViewController.Present(viewController, ViewPresentation.Immediate);
            }
        }

        /// <summary>
        /// Moves to the best raw goods slot using the Idle selection preference.
        /// </summary>
        public void OnBaseGoodsPressed()
        {
            GameActionGoToBestRawGoodsSlot action = new GameActionGoToBestRawGoodsSlot(GameActionGoToBestRawGoodsSlot.SelectionPreference.Idle, false, false);
            action.Execute();
        }

        /// <summary>
        /// Opens the storage dialog on the storage cell found for the crafting category.
        /// </summary>
        public void OpenCraftingStorageDialog()
        {
            StorageViewController.Present(new StorageViewController(BoardStorageManager.Instance.GetStorageCellForType(kCraftingStorageCategory)), ViewPresentation.Immediate);
        }

        public void OpenCityHallDialog()
        {
            var action = new GameActionGoToCityHall();
            action.Execute();
        }

        /// <summary>
        /// If any building is unconnected to roads, the user must confirm through a dialog;
        /// otherwise the road edit mode is disabled at once.
        /// </summary>
        public void ExitRoadEditMode()
        {
            if(ConfirmEditViewController.BoardHasUnconnectedBuildings())
            {
                ConfirmEditViewController.Present(new ConfirmEditViewController(), ViewPresentation.Immediate);
            }
            else
            {
                Singleton<GameModeManager>.Instance.DisableCurrentGameMode();
            }
        }

        public void ExitContainerMode()
        {
            Singleton<GameModeManager>.Instance.DisableCurrentGameMode();
        }

        public void FBLogin()
        {
            FacebookManager.Instance.Login();
        }

        /// <summary>
        /// Creates the world event HUD at most once per show. It requires an existing shop
        /// controller and a manager whose CanCollectDoobers is true. It is checked only from
        /// OnViewShowBegin, so it is not created later when that flag turns true.
        /// </summary>
        private void RefreshWorldEventVisibility()
        {
            if(_worldEventHUDViewController == null && _shopViewController != null)
            {
                IAppWorldEventManager worldEventManager = AppWorldEventManagerFactory.GetAppWorldEventManager();

                if(worldEventManager.CanCollectDoobers)
                {
                    _worldEventHUDViewController = new WorldEventHUDViewController(_hudView.WorldEventHUDContainer, _shopViewController, worldEventManager);
                    WorldEventHUDViewController.Present(_worldEventHUDViewController);
                }
            }
        }

        /// <summary>
        /// Clears the indicator model once the quest arrow animation finishes.
        /// </summary>
        public void OnArrowCompletePlaying()
        {
            this.QuestStatusIndicatorModel.Clear();
        }

        #endregion

        #endregion

        #region Display Data

        /// <summary>
        /// Getters read display values, the same sources whose change callbacks trigger the
        /// matching Refresh call.
        /// </summary>
        public int GetCashAmount()
        {
            return DisplayValueManager.GetDisplayValue<int>(DisplayValueManager.kCashKey);
        }

        /// <summary>
        /// The level shown is the city hall level, not the UserInfo.Level that gates the shops.
        /// </summary>
        public int GetLevelNumber()
        {
            return GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel;
        }

        public int GetFavorAmount()
        {
            return DisplayValueManager.GetDisplayValue<int>(DisplayValueManager.kFavorKey);
        }

        public int GetBoardwalkTicketsAmount()
        {
            return DisplayValueManager.GetDisplayValue<int>(AppDisplayValueManager.kBoardwalkTicketsKey);
        }

        public int GetPopulation()
        {
            return GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.Population.TotalValue;
        }

        public float GetPopulationProgress()
        {
            return AppItemSummariesExtensions.GetPopulationProgressToNextLevel();
        }

        /// <summary>
        /// Returns zero when the city hall level list has no entry for the next level, as at the
        /// top level. Example: level 7 with no level 8 entry gives 0; otherwise it returns level
        /// 8's requiredPopulation.
        /// </summary>
        public int GetPopulationNeeded()
        {
            int currentLevel = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel;
            int nextLevel = currentLevel + 1;

            if(GameContextModel<CityHallLevelDictionaryMessage, CityHallLevelList>.Instance.ContainsKey(nextLevel) == false)
            {
                return 0;
            }

            return GameContextModel<CityHallLevelDictionaryMessage, CityHallLevelList>.Instance.LoadLevelInfoById(nextLevel).requiredPopulation;
        }

        public int GetMastery()
        {
            return AppItemSummariesExtensions.GetCurrentMastery(true);
        }

        public float GetMasteryProgress()
        {
            return AppItemSummariesExtensions.GetMasteryProgressToNextLevel(true);
        }
        
        /// <summary>
        /// Same next-level lookup as GetPopulationNeeded, but it returns requiredMasteryStars. It
        /// is also zero when there is no next level.
        /// </summary>
        public int GetMasteryNeeded()
        {
            int currentLevel = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel;
            int nextLevel = currentLevel + 1;

            if(GameContextModel<CityHallLevelDictionaryMessage, CityHallLevelList>.Instance.ContainsKey(nextLevel) == false)
            {
                return 0;
            }

            return GameContextModel<CityHallLevelDictionaryMessage, CityHallLevelList>.Instance.LoadLevelInfoById(nextLevel).requiredMasteryStars;
        }

        /// <summary>
        /// The arrow shows only while the HUD is Idle and the quest status is not None.
        /// </summary>
        public bool ShouldShowQuestArrow()
        {
            return IsInIdleState && QuestStatus != QuestStatusIndicatorModel.QuestStatus.None;
        }

        public int GetNewQuestCount()
        {
            return this.QuestStatusIndicatorModel.NewQuestCount;
        }

        public int GetGoodsStorageCount()
        {
            return DisplayValueManager.GetDisplayValue<int>(AppDisplayValueManager.kBaseGoodsStorageKey);
        }

        /// <summary>
        /// Returns zero when no storage cell exists for the base-good category.
        /// </summary>
        public int GetGoodsStorageCapacity()
        {
            StorageCellBehaviour storage = BoardStorageManager.Instance.GetStorageCellForType(kBaseGoodStorageCategory);

            if(storage == null)
            {
                return 0;
            }

            return storage.GetCapacity();
        }

        public int GetCraftingStorageCount()
        {
            StorageCellBehaviour storage = BoardStorageManager.Instance.GetStorageCellForType(kCraftingStorageCategory);

            if(storage == null)
            {
                return 0;
            }

            return storage.CurrentStorageCount;
        }

        public int GetCraftingStorageCapacity()
        {
            StorageCellBehaviour storage = BoardStorageManager.Instance.GetStorageCellForType(kCraftingStorageCategory);

            if(storage == null)
            {
                return 0;
            }

            return storage.GetCapacity();
        }

        /// <summary>
        /// Reads the container currently held by ContainerEditMode. Both getters return zero when
        /// there is none.
        /// </summary>
        public int GetContainerStorageCount()
        {
            IContainerCellBehaviour container = ContainerEditMode.MainContainer;

            if(container == null)
            {
                return 0;
            }

            return container.ContainerItemCount;
        }

        /// <summary>
        /// Capacity counts unlocked slots only.
        /// </summary>
        public int GetContainerCapacity()
        {
            IContainerCellBehaviour container = ContainerEditMode.MainContainer;

            if(container == null)
            {
                return 0;
            }

            return container.UnlockedSlotsCount;
        }

        public bool IsHouseContainerEditMode()
        {
            return GameMode.IsActive<HouseContainerEditMode>();
        }

        public bool IsBusinessContainerEditMode()
        {
            return GameMode.IsActive<BusinessContainerEditMode>();
        }

        /// <summary>
        /// Both bars must reach 1 before the upgrade status is considered. Inactive means Full;
        /// ready to complete now means ReadyToCollect; anything else is Upgrading. If either bar is
        /// below 1, the state is Idle. Example: population 1.0 and mastery 0.8 give Idle; 1.0 and
        /// 1.2 with an inactive upgrade give Full.
        /// </summary>
        public HUDProgressBarsAnimationState GetProgressBarsAnimationState()
        {
            float populationProgress = GetPopulationProgress();
            float masteryProgress = GetMasteryProgress();

            if(populationProgress >= 1f && masteryProgress >= 1f)
            {
                if(GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.UserGlobalCityHallInfo.upgradeStatus == UserGlobalCityHallInfoMessage.UpgradeStatus.Inactive)
                {
                    return HUDProgressBarsAnimationState.Full;
                }

                if(GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.IsCityHallReadyToComplete(TimeUtils.Now))
                {
                    return HUDProgressBarsAnimationState.ReadyToCollect;
                }

                return HUDProgressBarsAnimationState.Upgrading;
            }

            return HUDProgressBarsAnimationState.Idle;
        }

        #region Social Button Logic

        /// <summary>
        /// The message center shows only when social login is supported and connected.
        /// </summary>
        public bool ShouldDisplayMessageCenter
        {
            get { return IsFacebookSupported && IsSocialConnected; }
        }

        /// <summary>
        /// The badge also requires a count above zero, so resetting the cached count to zero hides
        /// it.
        /// </summary>
        public bool ShouldDisplayMessageCenterNotification
        {
            get { return ShouldDisplayMessageCenter && SocialNotificationCount > 0; }
        }

        public int MessageCenterCount
        {
            get { return SocialNotificationCount; }
        }

        /// <summary>
        /// Never true when the rewarded variant is, so at most one of the two connect buttons
        /// shows.
        /// </summary>
        public bool ShouldDisplaySocialConnectedWithoutReward
        {
            get
            {
                if(ShouldDisplaySocialConnectedWithReward)
                {
                    return false;
                }

                return IsFacebookSupported && !IsSocialConnected;
            }
        }

        /// <summary>
        /// All four conditions must hold: login is supported, the user is not connected, the
        /// current time is before the stored HUD dismiss time, and the manager says the login
        /// incentive should be awarded.
        /// </summary>
        public bool ShouldDisplaySocialConnectedWithReward
        {
            get
            {
                return IsFacebookSupported && !IsSocialConnected
                       && TimeUtils.Now < GameContextModel<FacebookUserInfoMessage, FacebookUserInfo>.Instance.FBHUDDismissTime
                       && FacebookManager.Instance.ShouldAwardLoginIncentive();
            }
        }

        private bool IsSocialConnected
        {
            get { return FacebookManager.Instance.IsConnected(); }
        }

        private bool IsFacebookSupported
        {
            get { return GameContextModel<AppConstantsMessage, AppConstants>.Instance.IsFacebookSupported; }
        }

        /// <summary>
        /// Computed lazily on first read as accept-and-resend entries plus request entries.
        /// Example: 2 + 3 gives 5, which stays cached until the social dialog sets it to zero.
        /// </summary>
        private int SocialNotificationCount
        {
            get
            {
                if(!_socialNotificationCount.HasValue)
                {
                    _socialNotificationCount = Singleton<FBGiftingModel>.Instance.AcceptAndResendGiftEntries().Count
                                                + Singleton<FBGiftingModel>.Instance.RequestEntries().Count;
                }

                return _socialNotificationCount.Value;
            }
        }

        #endregion

        /// <summary>
        /// True when the top of the HUD state stack is Idle.
        /// </summary>
        private bool IsInIdleState
        {
            get { return Singleton<HUDStack>.Instance.GetCurrentState<HUDStack.State>() == HUDStack.State.Idle; }
        }

        #endregion
    }
}
