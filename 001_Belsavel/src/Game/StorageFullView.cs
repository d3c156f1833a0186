/*
 * Slider body for the storage-full notice: Configure fills the message and the storage item's
 * image from the controller. Once showing begins, it dismisses itself through the controller after
 * _dismissDelay seconds, five by default. On dismissal it cleans up the image and drops the
 * controller.
 */
using System.Collections;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class StorageFullView : MonoBehaviour, IConfigurable<StorageFullViewController>, IViewEventSubscriber, IViewShowBeginSubscriber, IViewDismissSubscriber
    {
        private StorageFullViewController _controller;
        [SerializeField] private UI3DImage _itemImage;
        [SerializeField] private FontController _fullText;
        [SerializeField] private float _dismissDelay = 5.0f;

        private void Awake()
        {
            // A ViewShowHideHelper on the same object is required; it delivers the show and
            // dismiss callbacks, and OnDestroy undoes the subscription.
            this.GetRequiredComponent<ViewShowHideHelper>().Subscribe(this);
        }

        private void OnDestroy()
        {
            this.GetRequiredComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        public void Configure(StorageFullViewController controller)
        {
            _controller = controller;
            _fullText.text = _controller.DisplayText;
            _itemImage.Setup(_controller.ItemPrefabName, _controller.ItemThumbnailName);
        }

        public void OnViewShowBegin(GameObject view)
        {
            StartCoroutine(DismissAfterDelay(_dismissDelay));
        }

        IEnumerator DismissAfterDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
            _controller.Dismiss();
        }

        public void OnViewDismiss(GameObject view)
        {
            if (_itemImage != null)
            {
                _itemImage.Cleanup();
            }
            _controller = null;
        }

        /// <summary>
        /// Upgrade and close both route through the controller, which hides this slider.
        /// </summary>
        public void OnUpgradeTapped()
        {
            _controller.OnUpgradeTapped();
        }

        public void OnCloseSlider()
        {
            _controller.Dismiss();
        }
    }
}
