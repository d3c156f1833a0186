/*
 * Queues the tutorial recap dialog with ViewPresentationManager. When its turn comes, it pauses
 * and displays a main-canvas snapshot, creates the dialog, and hands itself to the view as the
 * dismiss handler. Dismiss hides the dialog, and the resulting view-dismiss callback removes the
 * queued ShowView entry and unsubscribes from view events.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;

namespace Belsavel.Game
{
    public class TutorialRecapViewController: ITutorialRecapViewDismissible, IViewEventSubscriber, IViewDismissSubscriber
    {
        private TutorialRecapView _view;

        public bool IsViewShown
        {
            get { return _view != null; }
        }

        public static void Present (TutorialRecapViewController controller, ViewPresentation type)
        {
            // Pushes the ShowView delegate; OnViewDismiss removes the same method group, so the
            // two calls must stay matched.
            ViewPresentationManager.Instance.Push(controller.ShowView, type);
        }

        private void ShowView ()
        {
            // Shown before the dialog is created and paired with the SnapshotRemovalBehavior added
            // to the dialog below.
            MainCanvasSnapshotter.PauseAndDisplay();
            ViewManagerExtensions.Create<Dialog>(ViewManagerRegistry.MainViewManager, "TutorialRecapDialog", (dialog) =>
            {
                _view = dialog.GetComponent<TutorialRecapView>();

                _view.Configure(new TutorialRecapViewConfig(this));
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                dialog.SubscribeToViewEvents(this);
                dialog.Show();
            });
        }

        public void Dismiss ()
        {
            // Does nothing until the creation callback has assigned the view.
            if (IsViewShown)
            {
                _view.GetComponent<Dialog>().Hide();
            }
        }

        public void OnViewDismiss (GameObject view)
        {
            if(ViewPresentationManager.Instance != null)
                ViewPresentationManager.Instance.Remove(ShowView);

            // Unsubscribes this controller from the dismissed view's show/hide helper, which is
            // separate from the queue removal above.
            view.GetComponent<ViewShowHideHelper>().Unsubscribe(this);
        }
    }
}
