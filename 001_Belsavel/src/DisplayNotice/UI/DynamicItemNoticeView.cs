/*
 * Fills the dynamic item dialog from the notice message and forwards the button press to its
 * controller. Each text or image is set only when the message field is non-empty and the
 * serialized reference exists, so an absent value leaves the prefab's content in place.
 */
using Belsavel.Core;
using Belsavel.DisplayNotice;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.DisplayNotice.UI
{
    public class DynamicItemNoticeViewConfig
    {
        public DynamicItemNoticeViewController controller;
        public DynamicItemNoticeMessage message;
    }

    public class DynamicItemNoticeView : MonoBehaviour, IConfigurable<DynamicItemNoticeViewConfig>
    {

        [SerializeField] private FontController headerText = null;
        [SerializeField] private FontController bodyText = null;
        [SerializeField] private FontController buttonText = null;

        [SerializeField] private Image headerImage = null;
        [SerializeField] private Image backgroundImage = null;

        private DynamicItemNoticeViewController _controller;

        public void Configure(DynamicItemNoticeViewConfig config)
        {
            var notice = config.message;
            _controller = config.controller;
            if (!string.IsNullOrEmpty(notice.headerText) && headerText != null)
            {
                headerText.text = notice.headerText;
            }

            if (!string.IsNullOrEmpty(notice.bodyText) && bodyText != null)
            {
                bodyText.text = notice.bodyText;
            }

            if (!string.IsNullOrEmpty(notice.mainActionText) && buttonText != null)
            {
                buttonText.text = notice.mainActionText;
            }

            // The side image is always loaded as a URL.
            if (!string.IsNullOrEmpty(notice.sideImageUrl) && headerImage != null)
            {
                headerImage.AsyncLoadSpriteFromURL(notice.sideImageUrl);
            }

            // A background that passes CheckValidURL is downloaded; any other value goes to
            // AsyncLoadSprite instead.
            if (!string.IsNullOrEmpty(notice.backgroundImageUrl) && backgroundImage != null)
            {
                if (notice.backgroundImageUrl.CheckValidURL())
                {
                    backgroundImage.AsyncLoadSpriteFromURL(notice.backgroundImageUrl);
                }
                else
                {
                    backgroundImage.AsyncLoadSprite(notice.backgroundImageUrl);
                }
            }
        }

        /// <summary>
        /// Hooked to the dialog button; the controller decides whether to run an action, open a
        /// link or hide the dialog.
        /// </summary>
        public void ButtonPressed()
        {
            _controller.PerformNoticeAction();
        }
    }
}
