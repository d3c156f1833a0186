/*
 * Shows the tutorial recap dialog through the presentation queue and reports whether it is on
 * screen. Present queues ShowView, which reuses or creates the dialog, hides the HUD, passes
 * _forceProgress to the view and subscribes for dismissal. OnViewDismiss reverses each of these
 * steps and clears _view.
 */
namespace Belsavel.Game {
    using Core;
    using UI;

    public class TimedOrderSetTutorialViewController: IViewEventSubscriber, IViewDismissSubscriber {
        private TimedOrderSetTutorialView _view;
        private bool _forceProgress;

        public TimedOrderSetTutorialViewController(bool forceProgress = false) {
            _forceProgress = forceProgress;
        }

        public bool IsViewShown {
            get { return _view != null; }
        }

        public static void Present(TimedOrderSetTutorialViewController controller, ViewPresentation type) {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        private void ShowView() {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableDialog>(
                "BoardwalkTutorialRecapDialog",
                (reusableDialog) => {
                    Singleton<HUDStack>.Instance.Push(HUDStack.State.Hidden);

                    // IsViewShown becomes true only here, when the dialog callback runs, not when
                    // Present queues the view. It becomes false again in OnViewDismiss.
                    _view = reusableDialog.GetComponent<TimedOrderSetTutorialView>();
                    _view.Configure(_forceProgress);

                    reusableDialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                    reusableDialog.GetOrAddComponent<Belsavel.UI.AndroidBackDefaultHideBehavior>();
                    reusableDialog.SubscribeToViewEvents(this);
                    reusableDialog.Show();                  
                });
        }

        public void OnViewDismiss(UnityEngine.GameObject view) {
            _view = null;
            Singleton<HUDStack>.Instance.Remove(HUDStack.State.Hidden);

            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            view.GetComponent<ReusableDialog>().UnsubscribeToViewEvents(this);
        }
    }
}
