/*
 * Tooltip body showing an item image and source text from its controller. It asks the controller
 * to dismiss it a fixed delay after showing begins, three seconds by default, and it cleans up the
 * image on dismissal.
 */
using System.Collections;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class StorageToolTipView : MonoBehaviour, IConfigurable<StorageToolTipViewController>, IViewEventSubscriber, IViewShowBeginSubscriber, IViewDismissSubscriber
    {
        private StorageToolTipViewController _controller;
        [SerializeField] private UI3DImage _itemImage;
        [SerializeField] private FontController _itemLabel;
        [SerializeField] private float _dismissDelay = 3.0f;

        private void Awake()
        {
            // GetOrAddComponent adds the show-hide helper before subscribing if the object lacks
            // one.
            this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
        }

        private void OnDestroy()
        {
            this.GetRequiredComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        public void Configure(StorageToolTipViewController controller)
        {
            _controller = controller;
            // When ShouldUseThumbnail is set, the controller's ItemPrefabName fills the second
            // Setup argument and the first is null. Otherwise it fills the first argument and the
            // second is null.
            if (_controller.ShouldUseThumbnail)
            {
                _itemImage.Setup(null, _controller.ItemPrefabName);
            }
            else
            {
                _itemImage.Setup(_controller.ItemPrefabName, null);
            }
            _itemLabel.text = controller.ItemSourceText;
        }

        public void OnViewShowBegin(GameObject view)
        {
            StartCoroutine(DismissAfterDelay(_dismissDelay));
        }

        public void OnViewDismiss(GameObject view)
        {
            _itemImage.Cleanup();
        }

        IEnumerator DismissAfterDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
            _controller.Dismiss();
        }
    }
}
