/*
 * Present queues ShowView, which builds the dialog and subscribes to its events. OnViewDismiss
 * takes the entry off the queue, unsubscribes, and then runs the callback given at construction.
 * Because of this, the callback fires on every dismissal, whether through Continue or through the
 * back button behaviour.
 */
using System;
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// Tells the player that every order of the timed set was sent; once the dialog is gone the
    /// callback given at construction carries on with the set's completion.
    /// </summary>
    public class TimedOrderSetOrderCompleteViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        private TimedOrderSetOrderCompleteView _view;
        private Action _dismissedCallback;

        public TimedOrderSetOrderCompleteViewController(Action dismissedCallback)
        {
            _dismissedCallback = dismissedCallback;
        }

        public static void Present(TimedOrderSetOrderCompleteViewController controller, ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        private void ShowView()
        {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>("BoardwalkOrderCompleteDialog", dialog =>
            {
                _view = dialog.GetComponent<TimedOrderSetOrderCompleteView>();
                _view.Configure(this);

                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.SubscribeToViewEvents(this);
                dialog.Show();
            });
        }

        public void CloseDialog()
        {
            // _view is set only inside the Create callback, so this works only after ShowView has
            // run.
            _view.GetComponent<Dialog>().Hide();
        }

        public void OnViewDismiss(GameObject view)
        {
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);

            // The callback may be null, in which case dismissal only cleans up.
            if (_dismissedCallback != null)
            {
                _dismissedCallback();
            }
        }
    }
}
