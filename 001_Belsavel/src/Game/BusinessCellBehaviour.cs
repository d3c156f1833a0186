/*
 * Ties a business cell on the board to a BusinessModel and drives its order call-to-action, camera
 * framing and contextual view. Start builds the model and subscribes to its events. It adds the
 * CTA component and then runs Setup, which runs again whenever the cell item refreshes. Setup
 * branches on mastery. An unmastered business registers as an order delegate with AppOrderManager
 * and listens for storage and world-event changes. A mastered one drops those links and joins the
 * city-hall revenue drop. Order state moves among NoOrder, Refreshing, Active and ReadyToDeliver,
 * and each assignment through CurrentOrderState redraws the CTA. OnDestroy reverses the
 * registrations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.CellBoard;
using Belsavel.OrderEntityComponentSystem;
using UnityEngine;
using Belsavel.Actions;
using Belsavel.Audio;
using Belsavel.Game.WorldEvent;

namespace Belsavel.Game
{
    [RoadConnectionDependency(true)]
    [RequireComponent(typeof(Cell))]
    public class BusinessCellBehaviour : MonoBehaviour, IOrderActionDelegate
    {
        /// <summary>
        /// Action key passed to PlaySFXForAction when the business becomes mastered.
        /// </summary>
        private const string kBusinessMasteredAudioAction = "businessMastered";

        private BusinessModel _businessModel = null;
        private PerformActionOnSelectedBehaviour _selectedBehaviour = null;
        private BusinessOrderState _orderState;
        private CTADraggableBehaviour _cta = null;
        private AppCell _appCellRef = null;

        /// <summary>
        /// Fractions of screen width and height that give the camera target point for unmastered
        /// businesses. On a 1920x1080 screen the default gives (960, 680.4).
        /// </summary>
        [SerializeField]
        private Vector2 unmasteredSelectionScreenRatio = new Vector2(0.5f, 0.63f);

        public BusinessOrderState CurrentOrderState
        {
            get
            {
                return this._orderState;
            }
            // The CTA is redrawn only once _cta exists. Start adds it before Setup, so the first
            // order state assigned there is already shown.
            private set
            {
                this._orderState = value;
                if (this._cta != null)
                {
                    this.RefreshCTA();
                }
            }
        }

        private void Start()
        {
            this._businessModel = new BusinessModel(this.CellId);
            this._businessModel.BusinessMastered += HandleBusinessMastered;
            this._businessModel.BusinessOrderCompleted += HandleBusinessOrderCompleted;

            // Added before Setup so the state changes Setup makes can update the CTA.
            this._cta = this.gameObject.AddComponent<CTADraggableBehaviour>();

            this.AppCell.CellItemRefreshed += HandleCellItemRefreshed;
            
            Setup();

            // While the item is still loading, the CTA container refresh waits for CellItemLoaded.
            // Otherwise it runs at once.
            if (this.AppCell.item.IsLoadingItem)
            {
                this.AppCell.CellItemLoaded += HandleCellItemLoaded;
            }
            else
            {
                this.HandleCellItemLoaded(this.AppCell);
            }
        }

        private void RemoveContextualCellBehavior()
        {
            ContextualCellBehaviour.RemoveContextualCellBehaviour<MasteredBusinessViewController>(this);
            ContextualCellBehaviour.RemoveContextualCellBehaviour<OrderBoardViewController>(this);
        }

        /// <summary>
        /// Undoes what Start and Setup registered, including the revenue transform and the
        /// contextual views.
        /// </summary>
        private void OnDestroy()
        {
            Destroy(this._cta);
            this._cta = null;
            Destroy(this._selectedBehaviour);
            this._selectedBehaviour = null;
            this._businessModel.BusinessMastered -= HandleBusinessMastered;
            RemoveContextualCellBehavior();
            this._businessModel.BusinessOrderCompleted -= HandleBusinessOrderCompleted;
            S8SystemManager<AppOrderManager>.Instance.UnregisterOrderActionDelegate(this);
            BoardStorageManager.OnStorageChanged -= HandleOnStorageChanged;
            AppWorldEventManagerFactory.GetAppWorldEventManager().OnRewardReceived -= HandleWorldEventRewardReceived;
            this.AppCell.CellItemRefreshed -= HandleCellItemRefreshed;
            this.AppCell.CellItemLoaded -= HandleCellItemLoaded;
            CityHallRevenueCollectManager.Instance.RemoveFromRevenueDroppingTransform(this.AppCell.pivot);
        }

        private void Setup()
        {
            // Unmastered branch. RefreshOrderState must run before CheckRequirementsMet, because
            // the check only acts in the Active or ReadyToDeliver states.
            if (this._businessModel.IsMastered == false)
            {
                this.RefreshOrderState();
                S8SystemManager<AppOrderManager>.Instance.RegisterOrderActionDelegate(this);
                // Removing the handler before adding it keeps repeated Setup runs, such as those
                // from CellItemRefreshed, from subscribing it twice.
                BoardStorageManager.OnStorageChanged -= HandleOnStorageChanged;
                BoardStorageManager.OnStorageChanged += HandleOnStorageChanged;
                AppWorldEventManagerFactory.GetAppWorldEventManager().OnRewardReceived -= HandleWorldEventRewardReceived;
                AppWorldEventManagerFactory.GetAppWorldEventManager().OnRewardReceived += HandleWorldEventRewardReceived;
                this.CheckRequirementsMet();
                this.SetupCenteredSelectionWithOffset(new Vector2(Screen.width * unmasteredSelectionScreenRatio.x, Screen.height * unmasteredSelectionScreenRatio.y));
                ContextualCellBehaviour.ChangeContextualCellBehaviour<OrderBoardViewController>(this, true);
            }
            else
            {
                // A mastered business has no order, and NoOrder hides the CTA.
                this.CurrentOrderState = BusinessOrderState.BusinessOrderNoOrder;
                S8SystemManager<AppOrderManager>.Instance.UnregisterOrderActionDelegate(this);
                BoardStorageManager.OnStorageChanged -= HandleOnStorageChanged;
                AppWorldEventManagerFactory.GetAppWorldEventManager().OnRewardReceived -= HandleWorldEventRewardReceived;
                this.SetupCenteredSelection();
                CityHallRevenueCollectManager.Instance.AddRevenueDroppingTransform(this.AppCell.pivot);
                ContextualCellBehaviour.ChangeContextualCellBehaviour<MasteredBusinessViewController>(this, true);
            }
        }

        private void SetupCenteredSelection()
        {
            if (this._selectedBehaviour == null)
            {
                this._selectedBehaviour = this.gameObject.GetOrAddComponent<PerformActionOnSelectedBehaviour>();
            }
            this._selectedBehaviour.Action = new GameActionCenterCameraOnTransform(this.transform);
        }

        private void SetupCenteredSelectionWithOffset(Vector2 screenOffset)
        {
            if (this._selectedBehaviour == null)
            {
                this._selectedBehaviour = this.gameObject.GetOrAddComponent<PerformActionOnSelectedBehaviour>();
            }
            this._selectedBehaviour.Action = new GameActionCenterCameraOnTransformOnScreenPoint(this.transform, screenOffset);
        }

        private void RefreshCTA()
        {
            // The CTA hides when there is no order, or while the order's ready time is still
            // ahead. The second case does not apply if the previous order was discarded.
            bool shouldHideCTA = ( this.CurrentOrderState == BusinessOrderState.BusinessOrderNoOrder || ( this.ActiveOrder.ReadyTime > TimeUtils.Now && !this.ActiveOrder.PreviousOrderWasDiscarded ) );

            if (shouldHideCTA)
            {
                this._cta.HideCTA();
                return;
            }

            string state = CurrentOrderState.ToString();
            IAppWorldEventManager worldEventManager = AppWorldEventManagerFactory.GetAppWorldEventManager();
            // When world-event loot needs this item, the state name gets a prefix. For example,
            // "BusinessOrderActive" becomes "WorldEventBusinessOrderActive".
            if (worldEventManager.CanCollectDoobers && worldEventManager.IsRequiredForWorldEventLoot(GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderBoardFeatureKey, this.AppCell.ItemId))
            {
                state = string.Format("WorldEvent{0}", state);
            }
            this._cta.ShowCTAForState(state);
        }

        private void HandleBusinessMastered()
        {
            AudioController.Instance.PlaySFXForAction(kBusinessMasteredAudioAction);
            string prefabToLoad = this.MasteringParticleName();
            // Each effect gets its own PrefabLoader, which is destroyed once its instantiation
            // callback runs.
            PrefabLoader loader = this.gameObject.AddComponent<PrefabLoader>();
            loader.InstantiateObject(prefabToLoad, obj =>
            {
                Destroy(loader);
            });
            
            // Raises the static event shared by all instances, then joins the revenue drop the
            // same way Setup's mastered branch does.
            BusinessMastered.Invoke(this);
            CityHallRevenueCollectManager.Instance.AddRevenueDroppingTransform(this.AppCell.pivot);
        }

        private void HandleBusinessOrderCompleted()
        {
            string prefabToLoad = OrderDeliveredParticleName();
            PrefabLoader loader = this.gameObject.AddComponent<PrefabLoader>();
            loader.InstantiateObject(prefabToLoad, obj =>
            {
                Destroy(loader);
            });
        }
        
        public BusinessModel BusinessModel
        {
            get
            {
                return this._businessModel;
            }
        }

        public AppCell AppCell
        {
            get
            {
                // Looked up on first access and cached after that.
                if (_appCellRef == null)
                {
                   this._appCellRef = this.gameObject.GetComponent<AppCell>();
                }
                return this._appCellRef;
            }
        }

        public ulong CellId
        {
            get
            {
                return this.AppCell.CellId;
            }
        }

        public int BusinessSubcategory
        {
            get
            {
                return this._businessModel.BusinessSubcategory;
            }
        }

        public int MasteryLevel
        {
            get
            {
                return this._businessModel.MasteryLevel;
            }
        }

        public bool IsMastered
        {
            get
            {
                return this._businessModel.IsMastered;
            }
        }

        public int DailyRevenueWhenMastered
        {
            get
            {
                return MasteryStarUtils.GetDailyRevenueWhenMastered(this.CellId);
            }
        }

        public int OrdersFulfilledThisLevel
        {
            get
            {
                return this._businessModel.OrdersFulfilledThisLevel;
            }
        }

        public int OrdersRequiredThisLevel
        {
            get
            {
                return this._businessModel.OrdersRequiredThisLevel;
            }
        }

        public AppOrder ActiveOrder
        {
            get
            {
                return this.BusinessModel.ActiveOrder;
            }
        }

        public int BuyMissingItemsCost
        {
            get
            {
                return this.BusinessModel.BuyMissingItemsCost;
            }
        }

        public int SpeedUpCost(long? time)
        {
            return this.BusinessModel.SpeedUpCost(time);
        }

        public bool DeliverOrder()
        {
            return this._businessModel.DeliverOrder();
        }

        public bool CanDeliverOrder()
        {
            return this._businessModel.CanDeliverOrder();
        }

        public bool SpeedUpOrder(long? time)
        {            
            return this._businessModel.SpeedUpOrder(time);
        }

        public bool DeliverPartialOrder()
        {
            return this._businessModel.DeliverPartialOrder();
        }

        public bool CanDeliverPartialOrder()
        {
            return this._businessModel.CanDeliverPartialOrder();
        }

        public bool DiscardOrder()
        {
            return this._businessModel.DiscardOrder();
        }


        /// <summary>
        /// Relies on Setup having created _selectedBehaviour.
        /// </summary>
        public void RecenterOnScreen()
        {
            this._selectedBehaviour.OnManagedSelection();
        }

        public BusinessCellBehaviour GetNextBusiness()
        {
            // Neighbours come from the order manager's registered delegates. This class registers
            // only while unmastered. The result is null if the delegate's cell has no
            // BusinessCellBehaviour.
            IOrderActionDelegate orderDelegate = S8SystemManager<AppOrderManager>.Instance.GetNextRegisteredOrderActionDelegate(this.CellId);
            if (orderDelegate != null)
            {
                AppCell appCell = orderDelegate.GetCell();
                return appCell.gameObject.GetComponent<BusinessCellBehaviour>();
            }
            return null;
        }

        public BusinessCellBehaviour GetPreviousBusiness()
        {
            IOrderActionDelegate orderDelegate = S8SystemManager<AppOrderManager>.Instance.GetPreviousRegisteredOrderActionDelegate(this.CellId);
            if (orderDelegate != null)
            {
                AppCell appCell = orderDelegate.GetCell();
                return appCell.gameObject.GetComponent<BusinessCellBehaviour>();
            }
            return null;
        }

        private string MasteringParticleName()
        {
            return "vfx_business_upgrade";
        }

        private string OrderDeliveredParticleName()
        {
            return "vfx_business_order_complete";
        }

        public enum BusinessOrderState
        {
            BusinessOrderNoOrder,
            BusinessOrderActive,
            BusinessOrderReadyToDeliver,
            BusinessOrderRefreshing, // Between order readyTime has not passed yet
        }

        /// <summary>
        /// Order-manager callbacks set the state through the property, so each one redraws the CTA.
        /// </summary>
        public void SetOrderRefreshing()
        {
            this.CurrentOrderState = BusinessOrderState.BusinessOrderRefreshing;
        }

        public void SetOrderActive()
        {
            this.CurrentOrderState = BusinessOrderState.BusinessOrderActive;
        }

        public void SetOrderRequirementsMet()
        {
            this.CurrentOrderState = BusinessOrderState.BusinessOrderReadyToDeliver;
        }

        public void SetOrderCompleted()
        {
        }

        public AppCell GetCell()
        {
            return this.AppCell;
        }

        public string ActiveOrderHash
        {
            get
            {
                if (this.BusinessModel.ActiveOrder != null)
                {
                    return this.BusinessModel.ActiveOrder.Hash;
                }
                return null;
            }
            // Resolves the order from its hash, then recomputes the state and delivery readiness
            // in the same order Setup uses.
            set
            {
                this.BusinessModel.ActiveOrder = S8SystemManager<AppOrderManager>.Instance.GetActiveOrder(value);
                this.RefreshOrderState();
                this.CheckRequirementsMet();
            }
        }

        private void RefreshOrderState()
        {
            if (this.BusinessModel.ActiveOrder != null)
            {
                // For example, with ReadyTime 1000 and Now 940, the business is Refreshing for
                // about 60 seconds before the coroutine makes it Active.
                long refreshSeconds = this.ActiveOrder.ReadyTime - TimeUtils.Now;
                if (refreshSeconds <= 0L)
                {
                    this.CurrentOrderState = BusinessOrderState.BusinessOrderActive;
                }
                else
                {
                    this.CurrentOrderState = BusinessOrderState.BusinessOrderRefreshing;
                    StartCoroutine(Delay(refreshSeconds, () =>
                    {
                        // The callback acts only if the state is still Refreshing, so a state set
                        // in the meantime by a callback is not overwritten.
                        if (this.CurrentOrderState == BusinessOrderState.BusinessOrderRefreshing)
                        {
                            this.CurrentOrderState = BusinessOrderState.BusinessOrderActive;
                            this.CheckRequirementsMet();
                        }
                    }));
                }
            }
            else
            {
                this.CurrentOrderState = BusinessOrderState.BusinessOrderNoOrder;
            }
        }

        public int NumberOfOrdersCompleted
        {
            get
            {
                return _businessModel.NumberOfOrdersCompleted;
            }
        }

        private void HandleOnStorageChanged()
        {
            this.CheckRequirementsMet();
        }

        private void HandleWorldEventRewardReceived()
        {
            IAppWorldEventManager worldEventManager = AppWorldEventManagerFactory.GetAppWorldEventManager();
            // Redraws the CTA once doobers can no longer be collected, so the WorldEvent prefix is
            // dropped.
            if (!worldEventManager.CanCollectDoobers)
            {
                this.RefreshCTA();
            }
        }

        private void CheckRequirementsMet()
        {
            // The NoOrder and Refreshing states are left alone. Otherwise the state toggles
            // between Active and ReadyToDeliver according to ActiveOrder.CanDeliver().
            if (this.CurrentOrderState == BusinessOrderState.BusinessOrderActive ||
                this.CurrentOrderState == BusinessOrderState.BusinessOrderReadyToDeliver)
            {
                if (this.BusinessModel.ActiveOrder != null)
                {
                    if (this.BusinessModel.ActiveOrder.CanDeliver())
                    {
                        this.CurrentOrderState = BusinessOrderState.BusinessOrderReadyToDeliver;
                    }
                    else
                    {
                        this.CurrentOrderState = BusinessOrderState.BusinessOrderActive;
                    }
                }
            }
        }

        private void HandleCellItemLoaded(Cell sender)
        {
            if (_cta != null)
            {
                _cta.RefreshContainer();
            }
        }

        private void HandleCellItemRefreshed(Cell sender)
        {
            // An item refresh reruns Setup, so a change in mastery switches between the two
            // branches.
            this.Setup();
        }

        IEnumerator Delay(long delaySeconds, Action callback)
        {
            // Waits against TimeUtils.Now and checks once a second, so the callback can fire up to
            // about a second after the target time.
            long targetTime = TimeUtils.Now + delaySeconds;

            while (TimeUtils.Now < targetTime)
            {
                yield return new WaitForSeconds(1);
            }

            if (callback != null)
            {
                callback();
            }
        }

        /// <summary>
        /// Static, so any listener hears when any business is mastered.
        /// </summary>
        public static S8Event<BusinessCellBehaviour> BusinessMastered = new S8Event<BusinessCellBehaviour>();
    }
}
