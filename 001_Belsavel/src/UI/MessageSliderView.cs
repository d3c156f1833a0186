/*
 * The message slider's view. Configure shows the controller's text and image. When showing begins,
 * a timer starts that closes the slider after _dismissDelay seconds, and the close button closes
 * it at once; both routes go through MessageSliderViewController.CloseSlider. On dismiss the
 * controller reference is cleared, since the view is reused for later messages.
 */
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
    public class MessageSliderView : MonoBehaviour, IConfigurable<MessageSliderViewController>, IViewEventSubscriber, IViewShowBeginSubscriber, IViewDismissSubscriber
    {
        [SerializeField] private float _dismissDelay;
        [SerializeField] private FontController _messageLabel;
        [SerializeField] private Image _imageView;

        private MessageSliderViewController _controller;

        private void Awake()
        {
            // The helper delivers OnViewShowBegin and OnViewDismiss; OnDestroy undoes this
            // subscription.
            this.GetRequiredComponent<ViewShowHideHelper>().Subscribe(this);
        }

        private void OnDestroy()
        {
            this.GetRequiredComponent<ViewShowHideHelper>().Unsubscribe(this);
        }
    
        public void Configure(MessageSliderViewController data)
        {
            _controller = data;
            _messageLabel.text = _controller.MessageText;
            _imageView.AsyncLoadSprite(_controller.ImagePath);
        }

        public void OnViewShowBegin(GameObject view)
        {
            // The delay starts when showing begins, not when the view is configured.
            StartCoroutine(DismissAfterDelay(_dismissDelay));
        }

        private System.Collections.IEnumerator DismissAfterDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
            _controller.CloseSlider();
        }

        /// <summary>
        /// The view is reused, so it drops the finished controller; the next Configure supplies a
        /// new one.
        /// </summary>
        public void OnViewDismiss(GameObject view)
        {
            _controller = null;
        }

        public void OnCloseClicked()
        {
            _controller.CloseSlider();
        }
    }
}
