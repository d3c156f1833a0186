/*
 * Creates the pointing-hand popup at a fixed position right away, without the presentation queue,
 * and hands itself to the view so the view can read StartPosition. Dismiss forwards to the view's
 * popup hide only once the view exists.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Core;

namespace Belsavel.UI
{
    public class TutorialPointingHandViewController
    {
        public Vector3 StartPosition { get { return _viewPosition; } }
        /// <summary>
        /// Becomes true once the creation callback has assigned the view.
        /// </summary>
        public bool IsViewShown { get { return _view != null ; } }

        private TutorialPointingHandView _view;
        private Vector3 _viewPosition;

        public TutorialPointingHandViewController (Vector3 position)
        {
            _viewPosition = position;
        }

        public static void Present (TutorialPointingHandViewController controller)
        {
            // Shows the popup at once, unlike the recap and spotlight controllers, which push onto
            // ViewPresentationManager.
            controller.ShowView();
        }

        public void ShowView ()
        {
            ViewManagerExtensions.Create<Popup>(ViewManagerRegistry.MainViewManager, "TutorialPointingHand", (popup) => {
                _view = popup.GetComponent<TutorialPointingHandView>();
                _view.Configure(this);
                popup.Show();
            });
        }

        public void Dismiss ()
        {
            if (_view != null)
            {
                _view.Dismiss();
            }
        }
    }
}
