/*
 * Shows and hides one speech bubble that follows a transform. The view comes from the main view
 * manager, reused or created at the transform's world position. A hide flag lets HideView take
 * effect even if it runs before the view arrives. Taps go to the delegate.
 */
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class SpeechBubbleViewController
    {
        private SpeechBubbleView _view;
        private string _prefabName;
        private string _msg;
        private Transform _transform;
        private ISpeechBubbleViewDelegate _speechBubbleDelegate;
        private bool _hideRequested;

        public SpeechBubbleViewController(string prefabName, Transform transform, string msg, ISpeechBubbleViewDelegate speechBubbleDelegate)
        {
            _prefabName = prefabName;                               
            _transform = transform;
            _msg = msg;
            _speechBubbleDelegate = speechBubbleDelegate;
        }

        public static void Present(SpeechBubbleViewController controller)
        {
            controller.ShowView();
        }
        #region View Management
        private void ShowView()
        {
            // Without a transform there is no position or follow target, so nothing is shown.
            if (_transform == null)
            {
                return;
            }
            _hideRequested = false;

            ViewManagerRegistry.MainViewManager.ReuseOrCreateAtWorldPoint<ReusableView>(_prefabName, _transform.position, (reusableView) =>
            {
                if (reusableView != null)
                {
                    _view = reusableView.GetComponent<SpeechBubbleView>();
                    _view.Configure(this);
                    ViewManagerRegistry.MainViewManager.MoveToBottom(reusableView.gameObject);
                    // Example: Present and then HideView before the callback runs. _view is still
                    // null, so HideView hides nothing, and the flag makes the callback hide the
                    // view instead of showing it.
                    if (_hideRequested)
                    {
                        reusableView.Hide();
                    }
                    else
                    {
                        reusableView.Show();
                    }
                }
            });
        }

        public void HideView()
        {
            // The flag is set first so that a view still being created also ends up hidden.
            _hideRequested = true;
            if (_view != null)
            {
                var reusableView = _view.GetComponent<ReusableView>();
                if (reusableView != null)
                {
                    reusableView.Hide();
                }
            }
        }
        #endregion

        public string Text
        {
            get
            {
                return _msg ;
            }
        }

        public Transform FollowTransform
        {
            get
            {
                return _transform;
            }
        }

        public void OnTap()
        {
            _speechBubbleDelegate.SpeechBubbleTapped();
        }
    }
}
