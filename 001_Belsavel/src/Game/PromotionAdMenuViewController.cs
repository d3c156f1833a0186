/*
 * Shows the promoted-games dialog when the presentation queue reaches it. ShowView pauses and
 * snapshots the main canvas, creates the dialog, configures its view, subscribes to its events and
 * shows it. Dismiss hides the dialog, and the dismiss callback then clears the view, removes
 * ShowView from the queue and unsubscribes.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;

namespace Belsavel.Game
{
    /// <summary>
    /// Presents the dialog of promoted games through the presentation queue.
    /// </summary>
    public class PromotionAdMenuViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        private PromotionAdMenuView _view;

        public static void Present(PromotionAdMenuViewController controller, ViewPresentation type)
        {
            // ShowView is queued, not called, so the dialog opens only when the queue runs it.
            ViewPresentationManager.Instance.Push(controller.ShowView, type);
        }

        private void ShowView()
        {
            MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>("S8NetworkDialog", dialog =>
            {
                _view = dialog.GetComponent<PromotionAdMenuView>();
                _view.Configure(this);

                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                dialog.SubscribeToViewEvents(this);
                dialog.Show();
            });
        }

        public void Dismiss()
        {
            if (_view != null)
            {
                _view.GetComponent<Dialog>().Hide();
            }
        }

        public void OnViewDismiss(GameObject view)
        {
            // Cleared so that a later Dismiss does nothing.
            _view = null;
            ViewPresentationManager.Instance.Remove(ShowView);
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }
    }
}
