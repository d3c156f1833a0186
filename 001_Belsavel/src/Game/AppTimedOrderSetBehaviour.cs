/*
 * Drives one board cell's timed order set: it maps repair progress and the shared order-set state
 * onto animator flags, shows a reminder when time runs low, and schedules local notifications.
 * Awake builds a per-cell repair model and a private animator controller, then subscribes to user,
 * expansion, manager and model events, each of which re-runs RefreshAnimatorState. Nearly all
 * order-set queries and actions are forwarded to the AppTimedOrderSetManager singleton, so every
 * instance reads the same order-set state. Animator states report back through HandleStateEntered,
 * which raises StateChanged only when the state type actually changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.UI;
using Belsavel.Items;
using Belsavel.Core;
using Belsavel.Rewards;

namespace Belsavel.Game
{
[RequireComponent(typeof(AppCell))]
public class AppTimedOrderSetBehaviour : MonoBehaviour,
    IAppNotificationDataSource,
    ITimedOrderSetRepairViewControllerDelegate,
    ITimedOrderSetViewDelegate,
    IVisualStateSwitcherDelegate
{
    readonly string kAnimatorStateIsLocked = "IsLocked";
    readonly string kAnimatorStateIsUnderConstructionState = "IsUnderConstruction";
    readonly string kAnimatorStateConfigured = "Configured";
    readonly string kAnimatorStateReadyToDeliver = "ReadyToDeliver";
    readonly string kAnimatorStateReadyToDeliverPartial = "ReadyToDeliverPartial";
    readonly string kAnimatorStateOnCooldown = "OnCooldown";
    readonly string kAnimatorStateOnLoading = "Loading";
    readonly string kAnimatorStateCelebration = "startCelebration";

    readonly string kAnimatorControllerName = "TimedOrderSetStateMachine";
    readonly string kCelebrationAnimationPrefab = "item_landmark_boardwalk_celebration_anim";

    /// <summary>
    /// Cell this component is required on; its ids seed the repair model, and its pivot and item
    /// are read throughout.
    /// </summary>
    AppCell _cell;
    Animator _animator;
    AppRepairModel _model;
    /// <summary>
    /// Non-null only while the reminder loop is running, which lets StartReminder avoid starting a
    /// second loop.
    /// </summary>
    Coroutine _reminderCoroutine;
    /// <summary>
    /// Set once a reminder has been presented, which ends the reminder loop; StartReminder clears
    /// it again.
    /// </summary>
    bool _hasReminded;
    CTATappableBehaviour _cta;
    AppLocalNotificationGenerator _notifGenerator;

    /// <summary>
    /// Both events start with an empty delegate, so they can be invoked without a null check even
    /// when nobody has subscribed.
    /// </summary>
    public event System.Action<System.Type> StateChanged = delegate {};
    public event System.Action TimedOrderSetWasTapped = delegate {};
    public System.Type CurrentStateType { get; private set; }

    public GameObject CellPivot
    {
        get
        {
            if (_cell != null && _cell.pivot != null)
            {
                return _cell.pivot.gameObject;
            }

            return null;
        }
    }

    /// <summary>
    /// Returns null if no cell holds a Trade item of the timed-order subcategory, if that cell has
    /// no view, or if the view lacks this component.
    /// </summary>
    public static AppTimedOrderSetBehaviour GetDefaultCellBehaviour()
    {
        ICellMessage cell = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellsWithItemCategory((int)Items.AppItem.ItemCategory.Trade, Items.AppItem.ITEM_SUBCATEGORY_TIMED_ORDER).GetFirst();

        if (cell == null)
        {
            return null;
        }

        Cell cellView = Cell.GetCellWithCellId(cell.BaseCell.cellId);

        if (cellView == null)
        {
            return null;
        }

        return cellView.GetComponent<AppTimedOrderSetBehaviour>();
    }

    void Awake()
    {
        // The repair model and the CTA must exist before AddListeners runs, because it subscribes
        // to the model and may refresh the CTA right away.
        _cell = gameObject.GetRequiredComponent<AppCell>();
        _model = new AppRepairModel(_cell.CellId, _cell.ItemId);
        _cta = gameObject.AddComponent<CTATappableBehaviour>();

        SetupStateMachine();
        AddListeners();

        // Starts true so the first view shown after creation sees a fresh timer, the same as after
        // a timer refresh.
        IsFirstTimeAfterTimerRefresh = true;
    }

    void Start()
    {
        RefreshAnimatorState();

        if (ShouldShowReminder())
        {
            StartReminder();
        }
    }

    bool ShouldShowReminder()
    {
        // A reminder is due only when none has been shown yet, the cell is repaired, and the order
        // set is neither on cooldown nor expired.
        return !_hasReminded && _model.IsRepaired && !IsOnCooldown() && !IsExpired();
    }

    void StartReminder()
    {
        // Guards against a second loop when a timer refresh arrives while a reminder loop is
        // already polling.
        if (_reminderCoroutine != null)
        {
            return;
        }

        // Clearing the flag lets a timer refresh re-arm a reminder that was already shown for an
        // earlier timer.
        _hasReminded = false;
        _reminderCoroutine = StartCoroutine(ShowReminder());
    }

    IEnumerator ShowReminder()
    {
        // Polls once per second and stops when a reminder has been shown or the conditions fail,
        // for example when cooldown starts.
        while (ShouldShowReminder()) 
        {
            yield return new WaitForSeconds(1);
            
            // Fires only inside the toaster window and before expiry. For example, with a toaster
            // time of 300 a TimeLeft of 250 presents the reminder, while a TimeLeft of 0 does not.
            if (TimeLeft() < AppConstants.Instance.TimedOrderSetActiveOrderToasterTime && TimeLeft () > 0)
            {
                TimedOrderSetReminderViewController reminderViewController = new TimedOrderSetReminderViewController(this);
                TimedOrderSetReminderViewController.Present(reminderViewController, ViewPresentation.Background);
                _hasReminded = true;
            }
        }

        _reminderCoroutine = null;
    }

    void OnDestroy()
    {
        RemoveListeners();
    }

    public void AddListeners()
    {
        AppUserInfo.OnAppUserInfoChanged += HandleUserInfoChanged;
        BoardExpansionFeatureModel.OnExpansionAdded += HandleOnExpansionAdded;
        AppTimedOrderSetManager.OnOrderSetRefreshed += HandleOnOrderSetRefreshed;
        AppTimedOrderSetManager.OnOrderSetTimerRefreshed += HandleOnOrderSetTimerRefreshed;

        _model.OnItemRepaired += HandleItemRepaired;
        
        // The generator is built with this behaviour as its data source, so it pulls notifications
        // from GetScheduledNotification.
        _notifGenerator = AppLocalNotificationGeneratorFactory.CreateGenerator(this);

        // While the item is still loading, the CTA refresh waits for CellItemLoaded; otherwise it
        // runs right away.
        if (_cell.item.IsLoadingItem)
        {
            _cell.item.CellItemLoaded += HandleCellItemLoaded;
        }
        else
        {
            HandleCellItemLoaded();
        }
    }

    public void RemoveListeners()
    {
        AppUserInfo.OnAppUserInfoChanged -= HandleUserInfoChanged;
        BoardExpansionFeatureModel.OnExpansionAdded -= HandleOnExpansionAdded;
        AppTimedOrderSetManager.OnOrderSetRefreshed -= HandleOnOrderSetRefreshed;
        AppTimedOrderSetManager.OnOrderSetTimerRefreshed -= HandleOnOrderSetTimerRefreshed;

        _model.OnItemRepaired -= HandleItemRepaired;

        // The generator is disposed here, so calling AddListeners again creates a new one.
        if (_notifGenerator != null)
        {
            _notifGenerator.Dispose();
        }

        // Removing a handler that was never added is a no-op, so this holds whether or not the
        // item was still loading.
        if (_cell.item != null)
        {
            _cell.item.CellItemLoaded -= HandleCellItemLoaded;
        }
    }
    
    void HandleOnOrderSetRefreshed()
    {
        RefreshAnimatorState();
    }

    void HandleOnOrderSetTimerRefreshed()
    {
        IsFirstTimeAfterTimerRefresh = true;
        StartReminder();
    }

    /// <summary>
    /// Only the expansion this item requires can change whether it is locked, so other expansions
    /// are ignored.
    /// </summary>
    void HandleOnExpansionAdded(int expansionId)
    {
        if (expansionId == _cell.AppItem.RequiredExpansionId)
        {
            RefreshAnimatorState();
        }
    }

    void HandleCellItemLoaded()
    {
        // The handler unsubscribes itself so it runs at most once per subscription; this is
        // harmless when it is called directly.
        _cell.item.CellItemLoaded -= HandleCellItemLoaded;

        if (_cta != null)
        {
            _cta.RefreshContainer();
        }
    }

    void SetupStateMachine()
    {
        _animator = gameObject.GetOrAddComponent<Animator>();
        // Instantiating the loaded controller gives this cell its own copy, so its state machine
        // behaviours point back to this instance only.
        _animator.runtimeAnimatorController = UnityEngine.Object.Instantiate(Resources.Load<RuntimeAnimatorController>(kAnimatorControllerName)) as RuntimeAnimatorController;

        AppTimedOrderSetStateMachineBehaviour[] behaviours = _animator.GetBehaviours<AppTimedOrderSetStateMachineBehaviour>();
        for (int i = 0; i < behaviours.Length; i++)
        {
            behaviours[i].TimedOrderSetBehaviour = this;
            // Removing the handler before adding it keeps a single subscription per behaviour if
            // setup runs more than once.
            behaviours[i].StateEntered -= HandleStateEntered;
            behaviours[i].StateEntered += HandleStateEntered;
        }
    }

    void CleanupStateMachine()
    {
        this.gameObject.RemoveComponent<Animator>();
        _animator = null;
    }

    public void RefreshAnimatorState()
    {
        // The animator is null after CleanupStateMachine has removed it, and from then on the flag
        // updates are skipped.
        if (_animator == null)
        {
            return;
        }

        // Locked and UnderConstruction split the unrepaired case on IsUpgradeUnlocked, so exactly
        // one of them is true while the cell is unrepaired.
        _animator.SetBool(kAnimatorStateIsLocked, !_model.IsRepaired && !_model.IsUpgradeUnlocked);
        _animator.SetBool(kAnimatorStateIsUnderConstructionState, !_model.IsRepaired && _model.IsUpgradeUnlocked);
        // The repaired flags also require a ready order set, and Loading covers a repaired cell
        // whose set is not ready. For example, repaired plus ready plus deliverable sets
        // ReadyToDeliver true and Loading false.
        _animator.SetBool(kAnimatorStateReadyToDeliver, _model.IsRepaired && IsReadyToDeliver() && IsOrderSetReady());
        _animator.SetBool(kAnimatorStateReadyToDeliverPartial, _model.IsRepaired && IsReadyToDeliverPartial && IsOrderSetReady());
        _animator.SetBool(kAnimatorStateOnCooldown, _model.IsRepaired && IsOnCooldown() && IsOrderSetReady());
        _animator.SetBool(kAnimatorStateOnLoading, _model.IsRepaired && !IsOrderSetReady());
        // Configured is always set, marking that the flags have been written at least once.
        _animator.SetBool(kAnimatorStateConfigured, true);
    }

    void HandleStateEntered(System.Type stateType)
    {
        // Re-entering the same state type raises no StateChanged event.
        if (stateType != CurrentStateType)
        {
            CurrentStateType = stateType;
            StateChanged(stateType);
        }
    }

    void OnObjectTapEnded()
    {
        // The tap event is raised for every tap, including while the cell is still unrepaired.
        TimedOrderSetWasTapped();
        // The repaired boardwalk tapped opens its timed order set.
        if (_model.IsRepaired)
        {
            TimedOrderSetViewController.Present(new TimedOrderSetViewController(), ViewPresentation.Immediate);
        }
    }

    /// <summary>
    /// Raises only the tap event and presents no view, unlike a real tap on a repaired cell.
    /// </summary>
    public void SimulateTap()
    {
        TimedOrderSetWasTapped();
    }

    #region item repair delegates
    void HandleItemRepaired()
    {
        RefreshAnimatorState();
    }
    
    public void HandleUserInfoChanged(AppUserInfo.AppUserInfoKeyType type)
    {
        // Only a city hall level change is acted on, since the other user-info keys do not affect
        // these flags.
        if (type == AppUserInfo.AppUserInfoKeyType.CityHallLevel)
        {
            RefreshAnimatorState();
        }
    }
    
    public bool NeedsParts 
    {
        get
        {
            return _model.NeedsParts;
        }
    }

    public ConstructablePartList PartsForRepair
    {
        get
        {
            return _model.PartsForUpgrade;
        }
    }

    public int BuyAllPartsCost 
    {
        get
        {
            return _model.BuyAllCost;
        }
    }

    public int BuyAllMissingPartsCost
    {
        get
        {
            return _model.BuyAllPartsCurrencyMissing;
        }
    }

    public long RepairTime 
    {
        get
        {
            return _model.TimeToRepair;
        }
    }

    public int RepairCost
    {
        get
        {
            return _model.CurrencyNeededToRepair;
        }
    }

    public bool RepairItem()
    {
        // When CanUpgrade fails, nothing is changed and false is returned.
        if (_model.CanUpgrade(_cell))
        {
            // The animator is removed first, and the repair itself is deferred by one frame
            // through the coroutine helper.
            CleanupStateMachine();
            StartCoroutine(CoroutineHelper.WaitOneFrame(() => _model.RepairItem()));
            return true;
        }

        return false;
    }

    public int UnlockLevel 
    {
        get
        {
            return _model.UnlockLevel;
        }
    }
    #endregion

    #region ITimedOrderSetViewDelegate
    /// <summary>
    /// These members implement the view delegate. Most of them forward straight to the shared
    /// manager or to AppConstants, so their results match for every cell.
    /// </summary>
    public void SetStateChangeEvent(System.Action<System.Type> callback)
    {
        StateChanged += callback;
    }

    public void ClearStateChangeEvent(System.Action<System.Type> callback)
    {
        StateChanged -= callback;
    }

    public System.Type CurrentState
    {
        get
        {
            return CurrentStateType;
        }
    }

    public int GetCooldownCost()
    {
        return AppTimedOrderSetManager.Instance.GetFavorCostToSpeedUpCooldown();
    }

    public bool IsOrderSetFulfilled()
    {
        return AppTimedOrderSetManager.Instance.IsOrderSetFulfilled();
    }

    public bool IsReadyToDeliver()
    {
        return AppTimedOrderSetManager.Instance.IsReadyToDeliver();
    }

    public bool IsReadyToDeliverPartial
    {
        get
        {
            return AppTimedOrderSetManager.Instance.IsReadyToDeliverPartial();
        }
    }

    public bool IsOnCooldown()
    {
        return AppTimedOrderSetManager.Instance.IsOnCooldown();
    }

    public bool RequestNewTimedOrderSetIfNecessary()
    {
        return AppTimedOrderSetManager.Instance.RequestNewTimedOrderSetIfNecessary();
    }

    public bool CompleteOrder(string key)
    {
        return AppTimedOrderSetManager.Instance.CompleteOrder(key);
    }

    public bool CompleteOrderSet()
    {
        return AppTimedOrderSetManager.Instance.CompleteOrderSet();
    }

    public bool CompleteOrderWithFavor(string key)
    {
        return AppTimedOrderSetManager.Instance.CompleteOrderWithFavor(key);
    }

    public bool CompleteOrdersetWithFavor()
    {
        return AppTimedOrderSetManager.Instance.CompleteOrdersetWithFavor();
    }

    public int GetMissingFavorSpeedupCostForOrder(string key)
    {
        return AppTimedOrderSetManager.Instance.GetMissingFavorSpeedupCostForOrder(key);
    }

    public int GetMissingFavorSpeedupCostForOrderSet()
    {
        return AppTimedOrderSetManager.Instance.GetMissingFavorSpeedupCostForOrderSet();
    }
        
    public int GetFavorSpeedupCostForOrder(string key)
    {
        return AppTimedOrderSetManager.Instance.GetFavorSpeedupCostForOrder(key);
    }

    public int GetFavorSpeedupCostForOrderSet()
    {
        return AppTimedOrderSetManager.Instance.GetFavorSpeedupCostForOrderSet();
    }

    public List<IAppTimedOrder> GetCurrentOrders()
    {
        return AppTimedOrderSetManager.Instance.GetCurrentOrders();
    }

    public List<IAppTimedOrder> GetUnfulfilledOrders()
    {
        return AppTimedOrderSetManager.Instance.GetUnfulfilledOrders();
    }

    public bool IsOrderSetReady()
    {
        return AppTimedOrderSetManager.Instance.IsOrderSetReady();
    }

    public bool IsExpired()
    {
        return AppTimedOrderSetManager.Instance.IsExpired();
    }

    public long TimeLeft()
    {
        return AppTimedOrderSetManager.Instance.TimeLeft;
    }

    public long CooldownTimeLeft()
    {
        return AppTimedOrderSetManager.Instance.CooldownTimeLeft();
    }

    public long CooldownTotalTime()
    {
        return AppConstants.Instance.TimedOrderSetCooldown;
    }

    public List<IReward> GetLootRewards()
    {
        return AppTimedOrderSetManager.Instance.GetLootRewards();
    }

    public List<string> GetLootRewardIcons()
    {
        return AppTimedOrderSetManager.Instance.GetLootRewardIcons();
    }

    public int GetFavorSpeedupCostRefreshOrderset()
    {
        return AppTimedOrderSetManager.Instance.GetFavorSpeedupCostRefreshOrderset();
    }
        
    public bool RefreshOrderSet()
    {
        return AppTimedOrderSetManager.Instance.RefreshOrderSet();
    }

    /// <summary>
    /// Subscribes the caller directly to the manager's static event, so the caller must detach it
    /// again through DetachOrderSetRefreshedEvent.
    /// </summary>
    public void AttachOrderSetRefreshedEvent(System.Action callback)
    {
        AppTimedOrderSetManager.OnOrderSetRefreshed += callback;
    }

    public void DetachOrderSetRefreshedEvent(System.Action callback)
    {
        AppTimedOrderSetManager.OnOrderSetRefreshed -= callback;
    }

    public void AttachOrderSetTimerRefreshedEvent(System.Action callback)
    {
        AppTimedOrderSetManager.OnOrderSetTimerRefreshed += callback;
    }

    public void DetachOrderSetTimerRefreshedEvent(System.Action callback)
    {
        AppTimedOrderSetManager.OnOrderSetTimerRefreshed -= callback;
    }

    public int GetScheduleIndex()
    {
        return AppTimedOrderSetManager.Instance.ScheduleIndex;
    }

    public void TriggerRewardAnimation()
    {
        // There is nothing to anchor the celebration prefab to when the cell or its pivot is
        // missing.
        if (CellPivot == null)
        {
            return;
        }
        
        PrefabLoader.InstantiateOnObject(CellPivot, kCelebrationAnimationPrefab, null);

        // GetComponentsInChildren includes this object's own Animator. Only animators that declare
        // the celebration trigger are fired, so SetTrigger is never called with a parameter they
        // lack.
        Animator[] animators = GetComponentsInChildren<Animator>();

        for (int i = 0; i < animators.Length; i++)
        {
            if (animators[i].HasParameterOfType(kAnimatorStateCelebration, AnimatorControllerParameterType.Trigger))
            {
                animators[i].SetTrigger(kAnimatorStateCelebration);
            }
        }
    }

    public int GetRefreshTime()
    {
        return AppConstants.Instance.TimedOrderSetRefreshCooldown;
    }

    public bool IsFirstTimeAfterTimerRefresh { get; set; }

    public bool IsFullyBuilt()
    {
        // Fully built means no pending upgrade, no construction or build in progress, and no
        // pending tap on the cell.
        return !_model.HasUpgrade && !_cell.IsUnderConstruction() && !_cell.IsBeingBuilt() && !_cell.NeedsTap;
    }
    #endregion

    #region IAppNotificationDataSource

    public List<AppScheduledLocalNotification> GetScheduledNotification()
    {
        List<AppScheduledLocalNotification> notifications = new List<AppScheduledLocalNotification>();

        // Returns an empty list, rather than null, while the cell is not fully built.
        if (!IsFullyBuilt())
        {
            return notifications;
        }

        // Cooldown takes precedence: during cooldown only the ready reminder is scheduled, timed
        // for when the cooldown ends.
        if (IsOnCooldown())
        {
            notifications.Add(new AppScheduledLocalNotification(NotificationType.TimedOrderV2Remind, NotificationPriority.Lowest,
                                                                (int)CooldownTimeLeft (), 0, false, "LN:TIMEDORDER:READY"));
        }
        else if (TimeLeft() > AppConstants.Instance.TimedOrderSetExpireNotificationWarningTime)
        {
            // Fires the warning-time amount before expiry. For example, a TimeLeft of 5000 with a
            // warning time of 3600 schedules it 1400 units ahead; when TimeLeft is at or below the
            // warning time, nothing is scheduled.
            int timeLimit = (int)(TimeLeft() - AppConstants.Instance.TimedOrderSetExpireNotificationWarningTime);
            notifications.Add(new AppScheduledLocalNotification(NotificationType.TimedOrderV2OutOfTime, NotificationPriority.Lowest,
                                                                    timeLimit, 0, false, "LN:TIMEDORDER:OUTOFTIME"));
        }

        return notifications;
    }
    #endregion

    public void ShowCTA(string stateName, ICTATap listener)
    {
        // The CTA calls are skipped when the component is missing.
        if (_cta != null)
        {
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
}
}
