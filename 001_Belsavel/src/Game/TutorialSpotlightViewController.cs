/*
 * Stores the target RectTransform and overlay flag and queues ShowView with
 * ViewPresentationManager. When shown, it reuses or creates the spotlight view, configures it and
 * subscribes itself to view events. Dismiss hides the reusable view, and the resulting dismiss
 * callback removes the queued entry and unsubscribes.
 */
using UnityEngine;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class TutorialSpotlightViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        private TutorialSpotlightView _view;
        private RectTransform _spotlightView;
        private bool _showOverlay;

        /// <summary>
        /// showOverlay defaults to true, which gives the panels the view's _overlayAlpha.
        /// </summary>
        public TutorialSpotlightViewController (RectTransform spotlightView, bool showOverlay = true)
        {
            _spotlightView = spotlightView;
            _showOverlay = showOverlay;
        }

        public bool IsViewShown
        {
            get { return _view != null; }
        }

        public static void Present (TutorialSpotlightViewController controller, ViewPresentation type)
        {
            ViewPresentationManager.Instance.Push(controller.ShowView, type);
        }

        private void ShowView ()
        {
            // ReuseOrCreate may return an existing instance, so Configure runs every time to
            // reparent and resize the panels for this controller's target.
            ViewManagerExtensions.ReuseOrCreate<ReusableView>(ViewManagerRegistry.MainViewManager, "TutorialSpotlightView", (reusableView) =>
            {
                _view = reusableView.GetComponent<TutorialSpotlightView>();

                _view.Configure(new TutorialSpotlightViewConfig() { spotlightView = _spotlightView, showOverlay = _showOverlay});
                reusableView.SubscribeToViewEvents(this);
                reusableView.Show();
            });
        }

        public void Dismiss ()
        {
            if (IsViewShown)
            {
                _view.GetComponent<ReusableView>().Hide();
            }
        }

        public void OnViewDismiss (GameObject view)
        {
            if(ViewPresentationManager.Instance != null)
                ViewPresentationManager.Instance.Remove(ShowView);

            view.GetComponent<ViewShowHideHelper>().Unsubscribe(this);
        }
    }
}
