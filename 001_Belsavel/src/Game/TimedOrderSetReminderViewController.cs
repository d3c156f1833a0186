/*
 * Present queues ShowView, which builds the toaster with the time left read from the order set
 * behaviour at that moment, so the value passed in is not refreshed while it is shown. The action
 * hides the toaster and then simulates a tap on the behaviour. OnViewDismiss takes the entry off
 * the presentation queue and unsubscribes.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// Toaster that reminds the player of an order set about to expire; its action taps the
    /// order set's building for the player.
    /// </summary>
    public class TimedOrderSetReminderViewController : ITimedOrderSetReminderViewDelegate, IViewEventSubscriber, IViewDismissSubscriber
    {
        private TimedOrderSetReminderView _view;
        private AppTimedOrderSetBehaviour _timedOrderSetBehaviour;

        public TimedOrderSetReminderViewController(AppTimedOrderSetBehaviour timedOrderSetBehaviour)
        {
            _timedOrderSetBehaviour = timedOrderSetBehaviour;
        }

        public static void Present(TimedOrderSetReminderViewController controller, ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        private void ShowView()
        {
            ViewManagerRegistry.MainViewManager.Create<Dialog>("BoardwalkReminderToaster", dialog =>
            {
                _view = dialog.GetComponent<TimedOrderSetReminderView>();
                _view.Configure(new TimedOrderSetReminderViewConfig
                {
                    TimeLeft = _timedOrderSetBehaviour.TimeLeft(),
                    Delegate = this
                });

                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.SubscribeToViewEvents(this);
                dialog.Show();
            });
        }

        public void PerformAction()
        {
            // The toaster is hidden before the tap, so whatever the tap opens is not covered by
            // it.
            Dismiss();
            _timedOrderSetBehaviour.SimulateTap();
        }

        public void Dismiss()
        {
            // Clearing _view makes a second Dismiss a no-op. A dismissal by the back button skips
            // this and leaves _view set.
            if (_view != null)
            {
                _view.GetComponent<Dialog>().Hide();
                _view = null;
            }
        }

        public void OnViewDismiss(GameObject view)
        {
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }
    }
}
