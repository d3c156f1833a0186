using UnityEngine;
using Belsavel.InputHandling;

namespace Belsavel.UI
{
    /// <summary>
    /// Invalidates the current touch when a view is shown if the view has ViewShowHideHelper attached to it.
    /// </summary>
    public class TouchInvalidateOnShow : MonoBehaviour, IViewEventSubscriber, IViewShowBeginSubscriber
    {
        /// <summary>
        /// Awake this instance.
        /// </summary>
        private void Awake()
        {
            // A view with no ViewShowHideHelper at Awake never invalidates touches, even if one is
            // added later.
            ViewShowHideHelper viewShowHideHelper = GetComponent<ViewShowHideHelper>();
            if (viewShowHideHelper != null)
            {
                viewShowHideHelper.Subscribe(this);
            }
        }
        
        /// <summary>
        /// Unsubscribes from the view show hide helper if it exists.
        /// </summary>
        private void OnDestroy()
        {
            ViewShowHideHelper viewShowHideHelper = GetComponent<ViewShowHideHelper>();
            if (viewShowHideHelper != null)
            {
                viewShowHideHelper.Unsubscribe(this);
            }
        }
        
        /// <summary>
        /// Invalidates the current touch on view showing.
        /// </summary>
        public void OnViewShowBegin(GameObject view)
        {
            // Drops the touch in progress so the finger that opened this view does not also act on
            // it.
            Singleton<TouchInput>.Instance.InvalidateCurrentTouch();
        }
    }
}
