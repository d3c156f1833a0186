/*
 * Slider body showing a storage cell's name, image and fill level as text and a bar, all read from
 * its controller. Once showing begins, it dismisses itself through the controller after
 * _dismissDelay seconds, five by default. The controller can restart that countdown with
 * ResetDismissAfterDelay, and it calls RefreshValue when the storage figures change.
 */
using System.Collections;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    public class StorageSliderView : MonoBehaviour, IConfigurable<StorageSliderViewController>, IViewEventSubscriber, IViewShowBeginSubscriber, IViewDismissSubscriber
    {
        [SerializeField] private FontController _capacityText;
        [SerializeField] private FontController _storageNameText;
        [SerializeField] private UI3DImage _itemImage;
        [SerializeField] private Slider _capacitySlider;
        
        private StorageSliderViewController _controller;
        [SerializeField] private float _dismissDelay = 5.0f;

        private void Awake()
        {
            this.GetRequiredComponent<ViewShowHideHelper>().Subscribe(this);
        }

        private void OnDestroy()
        {
            this.GetRequiredComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        public void Configure(StorageSliderViewController controller)
        {
            _controller = controller;
            // The controller must be stored before RefreshValue runs, because RefreshValue reads
            // from it.
            RefreshValue();
            _storageNameText.text = _controller.StorageNameString;
            _itemImage.Setup(_controller.ItemPrefabName, _controller.ItemThumbnailName);
        }

        public void RefreshValue()
        {
            // For example, usage 1234 and capacity 2000 show as 1,234/2,000 in en-US and set the
            // slider to 0.617.
            _capacityText.text = _controller.StorageUsage.ToString("n0") + "/" + _controller.StorageCapacity.ToString("n0");
            _capacitySlider.value = _controller.StoragePercentageUsed;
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

        public void ResetDismissAfterDelay()
        {
            // Stopping every coroutine on this component cancels the pending timer, so the full
            // delay starts again instead of a second timer running alongside the first.
            StopAllCoroutines();
            StartCoroutine(DismissAfterDelay(_dismissDelay));
        }

        /// <summary>
        /// The pending dismiss timer is stopped, then the image is cleaned up and the controller
        /// released.
        /// </summary>
        public void OnViewDismiss(GameObject view)
        {
            StopAllCoroutines();
            if (_itemImage != null)
            {
                _itemImage.Cleanup();
            }
            _controller = null;
        }

        public void OnCloseSlider()
        {
            _controller.Dismiss();
        }
    }

}
