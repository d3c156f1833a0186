/*
 * Slider content announcing a newly unlocked craft. Configure takes the name, industry text and
 * thumbnail path from the controller. When the slider begins showing, a coroutine asks that
 * controller to dismiss after _dismissDelay seconds. Taps on the action button or the close
 * control are forwarded to the same controller.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Game
{

    public class CraftUnlockedView : MonoBehaviour, IViewEventSubscriber, IViewShowBeginSubscriber, IViewDismissSubscriber
    {
        [SerializeField]
        UnityEngine.UI.Image _craftImage = null;

        [SerializeField]
        FontController _nameText = null;
        [SerializeField]
        FontController _industryText = null;

        /// <summary>
        /// The number of seconds from the start of showing until the automatic dismiss, counted in
        /// scaled time by WaitForSeconds.
        /// </summary>
        [SerializeField]
        float _dismissDelay = 5.0f;

        CraftUnlockedViewController _controller;

        void Awake()
        {
            // Registers for the show-begin and dismiss callbacks, and OnDestroy removes the same
            // subscription. Both therefore need a ViewShowHideHelper on this object.
            this.GetRequiredComponent<ViewShowHideHelper>().Subscribe(this);
        }

        void OnDestroy()
        {
            this.GetRequiredComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        public void Configure(CraftUnlockedViewController controller)
        {
            _controller = controller;
            _nameText.text = _controller.CraftName;
            _industryText.text = _controller.IndustryName;
            _craftImage.AsyncLoadSprite(_controller.CraftImagePath);
        }

        public void OnViewShowBegin(GameObject view)
        {
            StartCoroutine(DismissAfterDelay(_dismissDelay));
        }

        System.Collections.IEnumerator DismissAfterDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
            _controller.Dismiss();
        }

        public void OnViewDismiss(GameObject view)
        {
            _controller = null;
        }

        public void OnActionButtonTapped()
        {
            _controller.GoToCraft();
        }   

        public void OnCloseSlider()
        {
            _controller.Dismiss();
        } 

    }
}
