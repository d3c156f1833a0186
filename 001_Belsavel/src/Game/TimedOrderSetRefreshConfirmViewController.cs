/*
 * Present queues ShowView, which builds the dialog and holds its view until Dismiss hides it and
 * clears the reference. Confirm always hides the dialog first and only then decides. At that point
 * it checks whether the player can pay the refresh cost and, if so, calls the listener; otherwise
 * it shows the gem upsell. The cost is fetched from the set's delegate each time RefreshFavorCost
 * is read, never stored.
 */
using System;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// Asks the player to confirm trading the current orders for a new set at its gem price. A
    /// confirmation the player can afford is passed on to ListenerOnConfirmRefresh; otherwise the
    /// gem upsell is shown.
    /// </summary>
    public class TimedOrderSetRefreshConfirmViewController : ITimedOrderSetRefreshConfirmViewDelegate, IViewEventSubscriber, IViewDismissSubscriber
    {
        private TimedOrderSetRefreshConfirmView _view;
        private ITimedOrderSetViewDelegateGetter _timedOrderSetDelegateGetter;

        public TimedOrderSetRefreshConfirmViewController(ITimedOrderSetViewDelegateGetter timedOrderSetDelegateGetter)
        {
            _timedOrderSetDelegateGetter = timedOrderSetDelegateGetter;
        }

        public Action ListenerOnConfirmRefresh { get; set; }

        /// <summary>
        /// Read again on every access, so the label, the check and the upsell each fetch the
        /// current price.
        /// </summary>
        public int RefreshFavorCost
        {
            get { return _timedOrderSetDelegateGetter.TimedOrderSetViewDelegate.GetFavorSpeedupCostRefreshOrderset(); }
        }

        public static void Present(TimedOrderSetRefreshConfirmViewController controller, ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        private void ShowView()
        {
            ViewManagerRegistry.MainViewManager.Create<Dialog>("BoardwalkRefreshConfirmDialog", dialog =>
            {
                _view = dialog.GetComponent<TimedOrderSetRefreshConfirmView>();
                _view.Configure(this);

                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.SubscribeToViewEvents(this);
                dialog.Show();
            });
        }

        public void ConfirmRefresh()
        {
            // The dialog is hidden before the listener or the upsell runs, so neither opens on top
            // of it.
            Dismiss();

            if (LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(RefreshFavorCost, CurrencyType.Favor))
            {
                if (ListenerOnConfirmRefresh != null)
                {
                    // With no listener set, an affordable confirm just closes the dialog.
                    ListenerOnConfirmRefresh();
                }
            }
            else
            {
                AppUpsellManager.Instance.DisplayGemUpsell(RefreshFavorCost);
            }
        }

        public void Dismiss()
        {
            // Clearing _view makes repeat calls do nothing, so Cancel after Confirm cannot hide
            // the dialog twice.
            if (_view != null)
            {
                _view.GetComponent<Dialog>().Hide();
                _view = null;
            }
        }

        /// <summary>
        /// Runs on any dismissal, including the back button, which hides the dialog without passing
        /// through Dismiss and so leaves _view set.
        /// </summary>
        public void OnViewDismiss(GameObject view)
        {
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }
    }
}
