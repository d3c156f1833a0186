/*
 * One cell of the bundle pack offer. Configure fills the image and labels from the item and keeps
 * the controller and item. OnItemPressed passes both on to the controller, together with this
 * cell's RectTransform.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.BundlePacks;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// One item of the bundle pack offer; touching it asks for the item's details.
    /// </summary>
    public class BundlePackItemView : MonoBehaviour
    {
        [SerializeField] private Image _image;
        [SerializeField] private FontController _nameLabel;
        [SerializeField] private FontController _quantityLabel;

        private BundlePackViewController _controller;
        private IBundlePackItem _item;

        public void Configure(BundlePackViewController controller, IBundlePackItem item)
        {
            _controller = controller;
            _item = item;

            _image.AsyncLoadSprite(item.FallbackSprite);
            _nameLabel.text = item.NameLabelText;
            _quantityLabel.text = item.QuantityLabelText;
        }

        /// <summary>
        /// Configure must have run first, or the controller and item are unset here.
        /// </summary>
        public void OnItemPressed()
        {
            _controller.ItemTouched(transform as RectTransform, _item);
        }
    }
}
