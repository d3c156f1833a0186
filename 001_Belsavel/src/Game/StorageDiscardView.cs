/*
 * Confirmation dialog body for discarding an item: Configure fills the name, thumbnail and amount
 * from its controller. The close and discard buttons forward to that controller.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    public class StorageDiscardView : MonoBehaviour, IConfigurable<StorageDiscardViewController>
    {
        private StorageDiscardViewController _controller;
        [SerializeField] private Image _itemImage;
        [SerializeField] private FontController _titeLabel;
        [SerializeField] private FontController _amountLabel;

        public void Configure(StorageDiscardViewController controller)
        {
            _controller = controller;
            _titeLabel.text = string.Format("{0}", _controller.ItemName);
            _itemImage.AsyncLoadSprite(_controller.Thumbnail);
            // The n0 format adds culture group separators, for example showing 12345 as 12,345 in
            // en-US.
            _amountLabel.text = string.Format("{0}", _controller.Amount.ToString("n0"));
        }

        public void OnClosedTapped()
        {
            _controller.OnClosedTapped();
        }

        public void OnDiscardTapped()
        {
            _controller.OnDiscardTapped();
        }
    }
}
