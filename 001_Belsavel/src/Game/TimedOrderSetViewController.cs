/*
 * Drives the timed order set dialog: it opens a reused dialog, feeds it state read through a
 * lazily created delegate, and turns button presses into game actions, tracking events and
 * follow-up dialogs. ShowView builds the view and subscribes to refresh and view events;
 * OnViewDismiss undoes those subscriptions, and OnViewHideEnd releases the item collection
 * controllers. Finishing the set goes through SendOrders, then the order complete dialog, whose
 * dismissal completes the set, shows rewards and closes this dialog. A touch-eating overlay blocks
 * input while coin animations play and is removed when they finish or the dialog is dismissed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Audio;
using Belsavel.JalneLio;

using Belsavel.Currency;


namespace Belsavel.Game
{
    public class TimedOrderSetViewController :  ITimedOrderSetDataSource, 
                                                ITimedOrderSetViewDelegateGetter,
                                                IViewEventSubscriber,
                                                IViewHideEndSubscriber,
                                                IViewDismissSubscriber
    {
    	/// <summary>
    	/// Action key handed to the audio controller each time ShowView runs.
    	/// </summary>
    	const string kOpenBoardwalkAction = "openBoardwalk";
    	
        /// <summary>
        /// Set inside the ShowView callback and cleared by Dismiss; RefreshView and
        /// ListenOnOrderDelivered check it for null, so late refresh events after dismissal change
        /// nothing on screen.
        /// </summary>
        private TimedOrderSetView                       _view;
        /// <summary>
        /// Built once in PresentItemCollectionView with its listeners and reused until cleanup;
        /// BuyAll and SendRemainingOrders attach their coin animation listener to it.
        /// </summary>
        private TimedOrderSetItemCollectionViewController _itemCollectionViewController;
		/// <summary>
		/// Rebuilt on every PresentItemCollectionView call made during cooldown; the non-cooldown
		/// branch cleans it up and nulls it.
		/// </summary>
		private TimedOrderSetCooldownItemCollectionViewController _cooldownItemCollectionViewController;
        
        /// <summary>
        /// Non-null only while input is blocked; SetInteractionEnabled creates and dismisses it so
        /// at most one overlay exists at a time.
        /// </summary>
        private TouchEatingViewController               _touchEatingViewController;

        /// <summary>
        /// Guards SendOrders so the order complete dialog is presented at most once for this
        /// controller; this class never resets it.
        /// </summary>
        private bool                                    _ordersSent;
        
        private ITimedOrderSetViewDelegate              _timedOrderSetViewDelegate;
        /// <summary>
        /// Falls back to the default cell behaviour whenever the field is null, so after
        /// ClearDelegate the next read fetches the default again instead of returning null.
        /// </summary>
        public ITimedOrderSetViewDelegate TimedOrderSetViewDelegate
        {
        	get
        	{
        		if (_timedOrderSetViewDelegate == null)
        		{
        			AppTimedOrderSetBehaviour behaviour = AppTimedOrderSetBehaviour.GetDefaultCellBehaviour();
        			_timedOrderSetViewDelegate = behaviour;
        		}
        		return _timedOrderSetViewDelegate;
        	}
        }
        
        public void ClearDelegate()
        {
        	_timedOrderSetViewDelegate = null;
        }

        public TimedOrderSetViewController()
        {
            
        }

        #region Presenation    
        /// <summary>
        /// Queues ShowView with the presentation manager instead of showing at once; OnViewDismiss
        /// removes the same ShowView method from that manager.
        /// </summary>
        public static void Present(TimedOrderSetViewController controller, ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        /// <summary>
        /// Pauses and displays the main canvas snapshot first, then does all view setup inside the
        /// reuse-or-create callback once the dialog instance exists.
        /// </summary>
        public void ShowView()
        {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
        	
            ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableDialog>("BoardwalkDialog", delegate (ReusableDialog reusableDialog) {
                
                // Requests a new set if one is due before the view reads any state, and subscribes
                // OnOrderSetRefreshed; OnViewDismiss detaches the same handler.
                TimedOrderSetViewDelegate.RequestNewTimedOrderSetIfNecessary();
                TimedOrderSetViewDelegate.AttachOrderSetRefreshedEvent(OnOrderSetRefreshed);
                Singleton<HUDStack>.Instance.Push(HUDStack.State.Boardwalk);
                
                _view = reusableDialog.GetComponent<TimedOrderSetView>();
                _view.Configure(this);
                reusableDialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                reusableDialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                
                // Subscribing here routes the dialog's dismiss and hide-end events to
                // OnViewDismiss and OnViewHideEnd.
                reusableDialog.SubscribeToViewEvents(this);
                reusableDialog.Show();
                

                // The new set view is tracked only on the first open after a timer refresh;
                // clearing the flag stops later reopenings from tracking it again.
                if (TimedOrderSetViewDelegate.IsFirstTimeAfterTimerRefresh)
                {
                	TrackNewOrderSet();
                	TimedOrderSetViewDelegate.IsFirstTimeAfterTimerRefresh = false;
                }
            });
            
            // Plays right after the dialog is requested, outside the callback.
            AudioController.Instance.PlaySFXForAction(kOpenBoardwalkAction);
        }
        
        /// <summary>
        /// Unblocks input first, so dismissing during coin animations does not leave the overlay
        /// up, then hides the dialog and drops the view so later refreshes are skipped.
        /// </summary>
        private void Dismiss()
        {
            SetInteractionEnabled(true);
            if (_view != null)
            {
                _view.GetComponent<ReusableDialog>().Hide();
                _view = null;
            }
        }

        /// <summary>
        /// Reconfigures the view from this data source and reloads its collection items; does
        /// nothing once the view is gone.
        /// </summary>
        private void RefreshView()
        {
            if (_view != null)
            {
                _view.Configure(this);
                _view.RefreshCollectionItems();
            }
        }
        #endregion Presentation
        
        #region Cleanup
        /// <summary>
        /// Runs when the hide animation ends; nulling both controllers makes the next
        /// PresentItemCollectionView build fresh ones.
        /// </summary>
        void CleanupItemCollectionViews()
        {
            if (_itemCollectionViewController != null)
            {
                _itemCollectionViewController.Cleanup();
                _itemCollectionViewController = null;
            }
			if (_cooldownItemCollectionViewController != null)
            {
                _cooldownItemCollectionViewController.Cleanup();
                _cooldownItemCollectionViewController = null;
            }
        }
		#endregion
		
		#region Tracking
		/// <summary>
		/// Fills a timed order tracking record with the schedule index as difficulty and sends it;
		/// when the logger returns no record for the category nothing is sent, the same as in the
		/// other tracking blocks.
		/// </summary>
		void TrackNewOrderSet()
		{
			TimedOrderTrackData orderData = Singleton<S8Logger>.Instance.GetTrackDataWithCategory<TimedOrderTrackData>("com.belsavel.prod.timed_order");
			if (orderData != null)
			{
                orderData.ChannelName    = "StartOrderSet";
                orderData.ViewName       = "MainDialog";
                orderData.Action         = "View";
                orderData.OrderSetDifficulty = TimedOrderSetViewDelegate.GetScheduleIndex();
            	
                orderData.Send();
            }
		}
		#endregion Tracking

		#region IViewDismissSubscriber
        /// <summary>
        /// Reverses ShowView's setup: detaches the refresh handler, removes the Boardwalk HUD
        /// state, removes the queued ShowView and stops receiving view events.
        /// </summary>
        public void OnViewDismiss(GameObject view)
        {
        	TimedOrderSetViewDelegate.DetachOrderSetRefreshedEvent(OnOrderSetRefreshed);
        	
            Singleton<HUDStack>.Instance.Remove(HUDStack.State.Boardwalk);
            
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            
            view.GetComponent<ReusableDialog>().UnsubscribeToViewEvents(this);
        }
        #endregion IViewDismissSubscriber
        
        #region IViewHideEndSubscriber
        public void OnViewHideEnd(GameObject view)
        {
            CleanupItemCollectionViews();
        }
        #endregion IViewHideEndSubscriber
        
        #region ITimedOrderSetViewDelegate
        /// <summary>
        /// Goes to the craft entity for one of the order's required items with true as the second
        /// argument (ListenOnCollect passes false), then dismisses and tracks a Make press.
        /// </summary>
        private void ListenOnItemPerformAction(IAppTimedOrder order)
        {
            GameActionGoToCraftEntityForProduct gameAction = new GameActionGoToCraftEntityForProduct(order.GetAnyRequirement().ItemId, true);
            gameAction.Execute();
			Dismiss();
			
			TimedOrderTrackData orderData = Singleton<S8Logger>.Instance.GetTrackDataWithCategory<TimedOrderTrackData>("com.belsavel.prod.timed_order");
			if (orderData != null)
			{
                orderData.ChannelName    = "ActionButton";
                orderData.ViewName       = "MakeButton";
                orderData.Action         = "Make";

                orderData.Send();
            }
        }
        
        /// <summary>
        /// Handles both deliver and buy on an item; once the whole set counts as fulfilled it goes
        /// straight to SendOrders, otherwise only the purchase buttons are redrawn.
        /// </summary>
        private void ListenOnOrderDelivered(IAppTimedOrder order)
        {
        	if (IsOrderSetFulfilled)
        	{
	    		SendOrders();
	    		return;
	    	}
	    	if (_view != null)
            {
				_view.RefreshPurchaseButtons();		
			}
		}
		
		/// <summary>
		/// Redraws only when the delegate reports that the refresh went through.
		/// </summary>
		private void ListenOnConfirmRefresh()
		{
			if (TimedOrderSetViewDelegate.RefreshOrderSet())
			{
				RefreshView();
			}
		}

		
		#region Events
		/// <summary>
		/// Attached in ShowView and detached in OnViewDismiss, so it fires only while the dialog is
		/// set up.
		/// </summary>
		private void OnOrderSetRefreshed()
		{
			RefreshView();
		}
		#endregion Events
        
        /// <summary>
        /// Tracks the Collect press before navigating, the opposite order from
        /// ListenOnItemPerformAction.
        /// </summary>
        private void ListenOnCollect(IAppTimedOrder order)
        {
			TimedOrderTrackData orderData = Singleton<S8Logger>.Instance.GetTrackDataWithCategory<TimedOrderTrackData>("com.belsavel.prod.timed_order");
			if (orderData != null)
			{
                orderData.ChannelName    = "ActionButton";
                orderData.ViewName       = "CollectButton";
                orderData.Action         = "Collect";

                orderData.Send();
            }
            
            GameActionGoToCraftEntityForProduct gameAction = new GameActionGoToCraftEntityForProduct(order.GetAnyRequirement().ItemId, false);
            gameAction.Execute();
            Dismiss();
        }
        #endregion ITimedOrderSetViewDelegate
        
		#region ITimedOrderSetDataSource
        /// <summary>
        /// A fulfilled set does not count while on cooldown or expired; e.g. delegate fulfilled
        /// true with OnCooldown true gives false, which keeps ListenOnOrderDelivered from sending
        /// orders.
        /// </summary>
        public bool IsOrderSetFulfilled
        {
            get
            {
                return (TimedOrderSetViewDelegate.IsOrderSetFulfilled() && !OnCooldown && !IsExpired);
            }
        }
        public bool IsDeliverable
        {
            get
            {
                return (TimedOrderSetViewDelegate.IsReadyToDeliver() && !OnCooldown && !IsExpired);
            }
        }
        /// <summary>
        /// Mirror of IsDeliverable on the ready flag: buy all is offered only while orders are not
        /// ready to deliver, and never during cooldown or after expiry.
        /// </summary>
        public bool CanBuyAll
        {
            get
            {
                return (!TimedOrderSetViewDelegate.IsReadyToDeliver() && !OnCooldown && !IsExpired);
            }
        }
        /// <summary>
        /// Also needs a positive remaining time, so a cooldown flag with 0 time left reads as
        /// false.
        /// </summary>
        public bool OnCooldown
        {
            get
            {
                return (TimedOrderSetViewDelegate.IsOnCooldown() && CooldownTimeLeft > 0);
            }
        }
        public bool IsExpired
        {
        	get
        	{
        		return TimedOrderSetViewDelegate.IsExpired();
        	}
        }
        public bool IsOrderSetReady
        {
		    get
		    {
		        return TimedOrderSetViewDelegate.IsOrderSetReady();
		    }
        }
        public int BuyAllFavorCost
        {
            get
            {
                return TimedOrderSetViewDelegate.GetFavorSpeedupCostForOrderSet();
            }
        }
        public long TimeLeft
        {
            get
            {
                return TimedOrderSetViewDelegate.TimeLeft();
            }
        }
        public long CooldownTimeLeft
        {
            get
            {
                return TimedOrderSetViewDelegate.CooldownTimeLeft();
            }
        }

        public bool ShouldShowCooldownOverlay
        {
            get
            {
                return OnCooldown || IsExpired;
            }
        }
        
        /// <summary>
        /// Hidden once expired even if the set is ready.
        /// </summary>
        public bool ShouldShowTimerContainer
        {
        	get
        	{
        		if (IsExpired)
        		{
        			return false;
        		}
        		
        		return IsOrderSetReady;
        	}
        }

        /// <summary>
        /// Uses the cooldown label only while OnCooldown; every other state, expired included, gets
        /// the expiry label.
        /// </summary>
        public string TimerLabel
        {
            get
            {
                if (OnCooldown)
                {
                    return GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIMED_ORDER_SET:MAIN:TIMER_COOLDOWN");
                }
                else
                {
                    return GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIMED_ORDER_SET:MAIN:TIMER_EXPIRE");
                }
            }
        }
        
        /// <summary>
        /// Looks up the balloon count for the manager's current reward tier; a tier missing from
        /// the schedule yields 0, because TryGetValue leaves value at its default on a miss.
        /// </summary>
        public int RewardQuantity
        {
            get
            {
				int value = 0;
				AppConstants constants = GameContextModel<AppConstantsMessage, AppConstants>.Instance;
                constants.TimedOrderSetBalloonSchedule.TryGetValue(Singleton<AppTimedOrderSetManager>.Instance.RewardTier, out value);
                return value;
            }
        }

        /// <summary>
        /// Shows the collection that matches the cooldown state after cleaning up the other
        /// controller. An expired buy on an item simply dismisses, and deliver and buy share
        /// ListenOnOrderDelivered.
        /// </summary>
        public void PresentItemCollectionView()
        {
			if (OnCooldown)
			{
				if (_itemCollectionViewController != null)
				{
					_itemCollectionViewController.Cleanup();
					_itemCollectionViewController = null;
				}
				
				_cooldownItemCollectionViewController = new TimedOrderSetCooldownItemCollectionViewController(_view.CooldownCollectionView, this);
            	TimedOrderSetCooldownItemCollectionViewController.Present(_cooldownItemCollectionViewController);
			}
			else
			{
				if (_cooldownItemCollectionViewController != null)
				{
					_cooldownItemCollectionViewController.Cleanup();
					_cooldownItemCollectionViewController = null;
				}
				
	            if (_itemCollectionViewController == null)
	            {
	                _itemCollectionViewController = new TimedOrderSetItemCollectionViewController(_view.ItemCollectionView, this);
	                
	                _itemCollectionViewController.ListenerOnItemPerformAction               = ListenOnItemPerformAction;
	                _itemCollectionViewController.ListenerOnExpiredBuy                      = Dismiss;
	                _itemCollectionViewController.ListenerOnDeliver 						= ListenOnOrderDelivered;
	                _itemCollectionViewController.ListenerOnItemBuy                         = ListenOnOrderDelivered; 
	                _itemCollectionViewController.ListenerOnCollect                         = ListenOnCollect;
	            }
				
				TimedOrderSetItemCollectionViewController.Present(_itemCollectionViewController);
			}
        }
        
        /// <summary>
        /// Timer ends only trigger a redraw; the data source properties then report the new state.
        /// </summary>
        public void HandleCooldownComplete()
        {
            RefreshView();
        }
        
        public void HandleExpireComplete()
        {
			RefreshView();
		}

        public void ClosePressed()
        {
            Dismiss();
        }

        /// <summary>
        /// Dismisses before highlighting the landmark category in the market.
        /// </summary>
        public void ShowPrizes()
        {    
            Dismiss();

            AppCategoryId curCategory = new AppCategoryId((int)Items.AppItem.ItemCategory.Landmark, 0);
            GameActionHighlightCategoryInMarket gameAction = new GameActionHighlightCategoryInMarket(curCategory);
            gameAction.Execute();
        }

        /// <summary>
        /// The click is tracked before any check, so it is logged even when the set has expired or
        /// the player cannot pay.
        /// </summary>
        public void BuyAll()
        {
			TimedOrderTrackData orderData = Singleton<S8Logger>.Instance.GetTrackDataWithCategory<TimedOrderTrackData>("com.belsavel.prod.timed_order");
			if (orderData != null)
			{
                orderData.ChannelName    = "GemSpend";
                orderData.ViewName       = "FinishAllButton";
                orderData.Action         = "Click";
                orderData.OrderSetDifficulty = TimedOrderSetViewDelegate.GetScheduleIndex();
                orderData.Send();
            }

            if (PresentExpiredMessageIfPossible())
            {
                return;
            }
            
            // Read straight from the delegate through the same call that BuyAllFavorCost uses.
            int actualCost = TimedOrderSetViewDelegate.GetFavorSpeedupCostForOrderSet();
            if (LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(actualCost, CurrencyType.Gold))
            {
                // Captured before CompleteOrdersetWithFavor runs, so the animation gets the list
                // as it was before the purchase.
                var unfulfilledOrders = TimedOrderSetViewDelegate.GetUnfulfilledOrders();
                if (TimedOrderSetViewDelegate.CompleteOrdersetWithFavor())
                {
                    // Input stays blocked until the coins finish; the one-shot listener clears
                    // itself, unblocks input, sends the orders and redraws.
                    SetInteractionEnabled(false);
                    
                    _itemCollectionViewController.ListenerOnCoinAnimationsComplete = () => 
                    {
                    	_itemCollectionViewController.ListenerOnCoinAnimationsComplete = null;
                        SetInteractionEnabled(true);
                        SendOrders();
                        RefreshView();
                    };
                    _itemCollectionViewController.AnimateRemainingCoins(unfulfilledOrders);
                }
            }
            else
            {
            	// present the insufficient currency view
                Singleton<AppUpsellManager>.Instance.DisplayGemUpsell(actualCost, null, 
                delegate()
                {
                    // When the upsell ends, the delegate is cleared so the next access fetches the
                    // default behaviour again.
                    ClearDelegate();
                });
            }
        }

        /// <summary>
        /// Checks expiry, then completes each unfulfilled order one by one and animates their coins
        /// before sending; with nothing left it sends at once without animation.
        /// </summary>
        public void SendRemainingOrders()
        {
            if (PresentExpiredMessageIfPossible())
            {
                return;
            }
        	
            var unfulfilledOrders = TimedOrderSetViewDelegate.GetUnfulfilledOrders();
            if (unfulfilledOrders.Count > 0)
            {
                SetInteractionEnabled(false);
                
                for (int j = 0; j < unfulfilledOrders.Count; j++)
                {
                    IAppTimedOrder order = unfulfilledOrders[j];
                    TimedOrderSetViewDelegate.CompleteOrder(order.Key);
                }

                _itemCollectionViewController.ListenerOnCoinAnimationsComplete = () => 
                {
                	_itemCollectionViewController.ListenerOnCoinAnimationsComplete = null;
                    SetInteractionEnabled(true);
                    SendOrders();
                    RefreshView();
                };
                _itemCollectionViewController.AnimateRemainingCoins(unfulfilledOrders);
            }
            else
            {
            	SendOrders();
            }
        }

        /// <summary>
        /// Returns true when it showed the expired message, telling callers to stop; Dismiss is
        /// passed to the message as its callback.
        /// </summary>
        private bool PresentExpiredMessageIfPossible()
        {
            if (TimedOrderSetViewDelegate.IsExpired())
            {
                Action callback = Dismiss;
                MessageViewController.Present(new MessageViewController(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIMED_ORDER_SET:EXPIRED_HEADER"),
                                                                   GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIMED_ORDER_SET:EXPIRED_BODY"),
                                                                   "MessageDialog", null, null, callback, null, false),
                    ViewPresentation.Immediate
                );
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only opens a confirmation; the refresh itself happens in ListenOnConfirmRefresh.
        /// </summary>
        public void RefreshOrders()
        {
            var refreshDialog = new TimedOrderSetRefreshConfirmViewController(this);
            refreshDialog.ListenerOnConfirmRefresh = ListenOnConfirmRefresh;
            TimedOrderSetRefreshConfirmViewController.Present(refreshDialog, ViewPresentation.Immediate);
        }

        public void ShowInfo()
        {
            TimedOrderSetTutorialViewController.Present(new TimedOrderSetTutorialViewController(false), ViewPresentation.Immediate);
        }
        
        /// <summary>
        /// Tracks the press, then redraws if the manager's speedup succeeds; otherwise it asks the
        /// manager for the missing gem count and shows the not-enough-gems dialog with the tracking
        /// fields set for this source.
        /// </summary>
        public void SpeedUpCooldown()
        {
			TimedOrderTrackData orderData = Singleton<S8Logger>.Instance.GetTrackDataWithCategory<TimedOrderTrackData>("com.belsavel.prod.timed_order");
			if (orderData != null)
			{
                orderData.ChannelName    = "GemSpend";
                orderData.ViewName       = "ResetTimerButton";
                orderData.Action         = "Click";

                orderData.Send();
            }

            if (Singleton<AppTimedOrderSetManager>.Instance.SpeedUpCooldown())
            {
                RefreshView();
            }
            else
            {
                int missingGems = Singleton<AppTimedOrderSetManager>.Instance.GetMissingFavorSpeedupCooldown();  
                // make a place holder item for tracking
                IAPTrackUtils.NotEnoughGemsViewDetail = "TimedOrderSetCooldownBuy";
                IAPTrackUtils.TargetItemId = 0;
                NotEnoughGemsViewController.Present(new NotEnoughGemsViewController(missingGems), ViewPresentation.Immediate);
            }
        }

        public int FavorCostToSpeedUpCooldown
        {
            get
            {
                return Singleton<AppTimedOrderSetManager>.Instance.GetFavorCostToSpeedUpCooldown(0);
            }
        }
        #endregion ITimedOrderDataSource

        /// <summary>
        /// Presents the order complete dialog; the flow continues in OrderCompleteDialogDismissed
        /// when it closes.
        /// </summary>
        void SendOrders()
        {
            if (_ordersSent)
            {
                return;
            }
            _ordersSent = true;

            TimedOrderSetOrderCompleteViewController orderCompleteViewController = new TimedOrderSetOrderCompleteViewController(OrderCompleteDialogDismissed);
            TimedOrderSetOrderCompleteViewController.Present(orderCompleteViewController, ViewPresentation.Immediate);
        }

        /// <summary>
        /// Tracks only when CompleteOrderSet succeeds, but shows the loot rewards and dismisses in
        /// either case.
        /// </summary>
        void OrderCompleteDialogDismissed()
        {
            if (TimedOrderSetViewDelegate.CompleteOrderSet())
            {
				TimedOrderTrackData orderData = Singleton<S8Logger>.Instance.GetTrackDataWithCategory<TimedOrderTrackData>("com.belsavel.prod.timed_order");
				if (orderData != null)
				{
	                orderData.ChannelName    = "CompleteOrderSet";
	                orderData.ViewName       = "OrderSetCompleteDialog";
	                orderData.Action         = "View";
	                orderData.OrderSetDifficulty = TimedOrderSetViewDelegate.GetScheduleIndex();

	                orderData.Send();
	            }
			}
            TimedOrderSetRewardViewController rewardsController = new TimedOrderSetRewardViewController(TimedOrderSetViewDelegate.GetLootRewards(), TimedOrderSetViewDelegate);
            TimedOrderSetRewardViewController.Present(rewardsController, ViewPresentation.Immediate);
            
            Dismiss();
        }

        /// <summary>
        /// Works in both directions without duplicates: disabling twice keeps a single overlay, and
        /// enabling with no overlay does nothing.
        /// </summary>
        void SetInteractionEnabled(bool enabled)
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
                    _touchEatingViewController = new TouchEatingViewController(TouchEatingViewController.Type.AboveUI);
                    TouchEatingViewController.Present(_touchEatingViewController);
                }
            }
        }
    }
}
