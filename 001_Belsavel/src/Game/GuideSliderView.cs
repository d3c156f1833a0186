/*
 * Shows the guide slider's view. Configure copies the controller's message and shows the action
 * button only when the controller holds a callback. Once showing begins, a coroutine dismisses the
 * slider through the controller after _dismissDelay seconds. The button and close handlers forward
 * to the controller, and the reference is dropped on dismissal.
 */
using UnityEngine;
using System.Collections;
using Belsavel.UI;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Events;
namespace Belsavel.Game
{
    // This will handle the showing and dismissing of the Guide Slider
    public class GuideSliderView : MonoBehaviour, IViewEventSubscriber, IViewShowBeginSubscriber, IViewDismissSubscriber
    {
        [SerializeField]
        private FontController _messageText;
        [SerializeField]
        private GameObject _actionButton;

        private GuideSliderViewController _controller;
        /// <summary>
        /// Seconds the slider stays visible before it dismisses itself, 5 by default.
        /// </summary>
        [SerializeField]
        private float _dismissDelay = 5.0f;

        private void Awake()
        {
            // Subscribing to ViewShowHideHelper is what delivers OnViewShowBegin and
            // OnViewDismiss. OnDestroy unsubscribes.
            this.GetRequiredComponent<ViewShowHideHelper>().Subscribe(this);
        }

        private void OnDestroy()
        {
            this.GetRequiredComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        public void Configure(GuideSliderViewController controller)
        {
            _controller = controller;
            _messageText.text = _controller.MessageString;

            _actionButton.SetActive(_controller.HasAction);
        }

        public void OnViewShowBegin(GameObject view)
        {
            // Each show starts a new timer.
            StartCoroutine(DismissAfterDelay(_dismissDelay));
        }

        private IEnumerator DismissAfterDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
            _controller.Dismiss();
        }

        public void OnViewDismiss(GameObject view)
        {
            _controller = null;
        }

        #region UI Actions
        public void OnActionButtonTapped()
        {
            _controller.ExecuteAction();
        }

        public void OnCloseSlider()
        {
            _controller.Dismiss();
        }
        #endregion
    }    
}
