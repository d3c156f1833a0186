/*
 * Shows the not-enough-gems or not-enough-coins dialog when the user can't pay for an action. If
 * the user's level is below the home favor button's minimum level, a plain failure message is
 * shown instead. For gems the manager keeps state across the dialog's lifetime: a cell to reselect
 * and a reload callback are stored when the dialog opens, and a completed purchase is noted
 * through the dialog's static completion event. When the dialog is then dismissed, the cell is
 * selected again, the callback runs and all three fields are reset. Coin upsells hand their
 * callback straight to the coins dialog.
 */
using System;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Currency;
using Belsavel.InputHandling;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class AppUpsellManager : Singleton<AppUpsellManager>
    {
        /// <summary>
        /// Cell id 0 means no cell should be reselected.
        /// </summary>
        ulong _reopenCellIdOnGemPurchase;
        Action _reloadCallback;
        bool _purchaseCompleted;

        /// <summary>
        /// The static dialog events are subscribed here and removed in OnDestroy, so a destroyed
        /// manager does not stay subscribed.
        /// </summary>
        void Awake()
        {
            NotEnoughGemsViewController.OnPurchaseComplete += OnGemPurchaseComplete;
            NotEnoughGemsViewController.OnPurchaseDismissed += OnGemPurchaseCancelled;
        }

        protected override void OnDestroy()
        {
            NotEnoughGemsViewController.OnPurchaseComplete -= OnGemPurchaseComplete;
            NotEnoughGemsViewController.OnPurchaseDismissed -= OnGemPurchaseCancelled;
        }

        void OnGemPurchaseComplete()
        {
            _purchaseCompleted = true;
        }

        void OnGemPurchaseCancelled()
        {
            // A dismissal without a completed purchase returns early and leaves the stored cell id
            // and callback in place.
            if (_purchaseCompleted == false)
            {
                return;
            }
            
            // Restore cell selection on gem purchase
            if (_reopenCellIdOnGemPurchase != 0)
            {
                // The lookup can return null, in which case only the reselection is skipped.
                Cell cell = Cell.GetCellWithCellId(_reopenCellIdOnGemPurchase);
                if (cell != null)
                {
                    SelectionManager.Instance.SelectObject(cell.gameObject);
                }
            }     
        
            if(_reloadCallback != null)
            {
                _reloadCallback();
            }
            
            _reloadCallback = null;
            _reopenCellIdOnGemPurchase = 0;
            _purchaseCompleted = false;
        }
        
        public void DisplayGemUpsellWithCellReselect(int actionCost, ulong cellId, int? trackingItemId = null, Action callbackAfterReload = null)
        {
            // The cell id is stored before DisplayGemUpsell's level check, so it is kept even when
            // the failure message is shown instead.
            _reopenCellIdOnGemPurchase = cellId;
            DisplayGemUpsell(actionCost, trackingItemId, callbackAfterReload);            
        }
        
        public void DisplayGemUpsell(int actionCost, int? trackingItemId = null, Action callbackAfterReload = null)
        {
            if(GameContextModel<IUserInfoMessage, UserInfo>.Instance.Level >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.HomeFavorButtonMinLevel)
            {
                // shortfall is the amount the currency manager reports as missing for actionCost
                // in gems, and it is passed to the dialog.
                int shortfall = LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyMissing(actionCost, CurrencyType.GEMS);
                // The tracking context is set before presenting; a missing trackingItemId is
                // recorded as 0.
                IAPTrackUtils.NotEnoughGemsViewDetail = "GemItems";
                IAPTrackUtils.TargetItemId = trackingItemId.HasValue ? trackingItemId.Value : 0;
                _reloadCallback = callbackAfterReload;
            
                NotEnoughGemsViewController.Present(new NotEnoughGemsViewController(shortfall), ViewPresentation.Immediate);
            }
            else
            {
                MessageViewController msgVC = new MessageViewController(
                    AppSharedStrings.FailMessageTitle, 
                    AppSharedStrings.FailMessageBodyNotEnoughFavor, 
                    "MessageDialog", 
                    null, 
                    null, 
                    null, 
                    null, 
                    false, 
                    true, 
                    true);
                MessageViewController.Present(msgVC, ViewPresentation.Immediate);
            }
        }


        public void DisplayCoinUpsell(int actionCost, Action purchaseCompleteCallback) 
        {
            if(GameContextModel<IUserInfoMessage, UserInfo>.Instance.Level >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.HomeFavorButtonMinLevel)
            {
                int shortfall = LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyMissing(actionCost, CurrencyType.COINS);
                NotEnoughCoinsViewController.Present(new NotEnoughCoinsViewController(shortfall, purchaseCompleteCallback), ViewPresentation.Immediate);
            }
            else
            {
                MessageViewController msgVC = new MessageViewController(
                    AppSharedStrings.FailMessageTitle, 
                    AppSharedStrings.FailMessageBodyNotEnoughCoins, 
                    "MessageDialog",
                    null,
                    null,
                    null,
                    null,
                    false, 
                    true, 
                    true);
                MessageViewController.Present(msgVC, ViewPresentation.Immediate);
            }
        }
    }
    
}
