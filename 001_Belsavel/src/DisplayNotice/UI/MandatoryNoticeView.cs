/*
 * Fills the mandatory notice dialog from its message and forwards the main button to its
 * controller. Texts and images are set only when the message value is non-empty and the serialized
 * reference exists. All images here go through AsyncLoadSprite rather than a URL loader. The
 * message also decides which buttons are visible.
 */
using Belsavel.Core;
using Belsavel.DisplayNotice.UI;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.DisplayNotice.UI
{
    public class MandatoryNoticeViewConfig
    {
        public MandatoryNoticeViewController controller;
        public MandatoryNoticeMessage message;
    }

    public class MandatoryNoticeView : MonoBehaviour, IConfigurable<MandatoryNoticeViewConfig>
    {

        [SerializeField] private FontController headerText = null;
        [SerializeField] private FontController bodyText = null;
        [SerializeField] private FontController buttonText = null;

        [SerializeField] private Image headerImage = null;
        [SerializeField] private Image backgroundImage = null;
        [SerializeField] private Image buttonImage = null;

        [SerializeField] private Button mainButton = null;
        [SerializeField] private Button exitButton = null;

        private MandatoryNoticeViewController _controller;

        public void Configure(MandatoryNoticeViewConfig config)
        {
            var notice = config.message;
            _controller = config.controller;
            if (!string.IsNullOrEmpty(notice.headerText) && headerText != null)
            {
                headerText.text = notice.headerText;
            }

            if (!string.IsNullOrEmpty(notice.text) && bodyText != null)
            {
                bodyText.text = notice.text;
            }

            if (!string.IsNullOrEmpty(notice.buttonText) && buttonText != null)
            {
                buttonText.text = notice.buttonText;
            }

            if (!string.IsNullOrEmpty(notice.buttonImage) && buttonImage != null)
            {
                buttonImage.AsyncLoadSprite(notice.buttonImage);
            }

            // hasButton shows or hides the main button.
            if(mainButton != null)
            {
                mainButton.gameObject.SetActive(notice.hasButton);
            }

            // The exit button follows hasButton unless hideCloseButton hides it. With hasButton
            // true and hideCloseButton false it is shown. With hideCloseButton true it is hidden
            // whatever hasButton says, and with hasButton false it is hidden as well.
            if(exitButton != null)
            {
                if(notice.hideCloseButton)
                {
                    exitButton.gameObject.SetActive(false);
                }
                else
                {
                    exitButton.gameObject.SetActive(notice.hasButton);
                }

            }

            if (!string.IsNullOrEmpty(notice.headerImage) && headerImage != null)
            {
                headerImage.AsyncLoadSprite(notice.headerImage);
            }

            if (!string.IsNullOrEmpty(notice.backgroundImage) && backgroundImage != null)
            {
                backgroundImage.AsyncLoadSprite(notice.backgroundImage);                
            }
        }

        /// <summary>
        /// Forwards to the controller's PerformNoticeAction; Configure must have set the controller
        /// first.
        /// </summary>
        public void ButtonPressed()
        {
            _controller.PerformNoticeAction();
        }
    }
}
