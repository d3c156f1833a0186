/*
 * Displays one stored item as a grid cell with its thumbnail, its stored count, an optional
 * discard button and badge objects chosen by the configuring delegate. Configure copies the item
 * id and amount so that the two tap handlers can report them back to the delegate, which decides
 * what to open. Configure must therefore run before either tap handler is used.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    public class StorageCollectionItemView : MonoBehaviour, IConfigurable<StorageCollectionItemViewConfig>, ICollectionViewElement
    {
        public enum BadgeType
        {
            None,
            TimedOrder,
            Order,
            Quest,
            WorldEvent,
        }
    
        [SerializeField] private Image _itemImage;
        [SerializeField] private FontController _amountLabel;
        [SerializeField] private GameObject _removeButton;
        [SerializeField] private GameObject _questBadge;
        [SerializeField] private GameObject _orderBadge;
        [SerializeField] private GameObject _timedOrderBadge;
        [SerializeField] private GameObject _worldEventBadge;
        [SerializeField] private GameObject _badgeContainer;
        [SerializeField] private Image _worldEventBadgeImage;


        private IStorageCollectionItemViewDelegate _delegate;
        private int _itemId;
        private int _amount;

        public void Configure(StorageCollectionItemViewConfig config)
        {
            _delegate = config.Delegate;
            _itemId = config.ItemId;
            _amount = config.Amount;
            
            _removeButton.SetActive(config.ShowDeleteButton);
            _itemImage.AsyncLoadSprite(config.Thumbnail);
            // The count is written as a bare integer, with no group separators.
            _amountLabel.text = string.Format("{0}", config.Amount);
            
            _badgeContainer.SetActive(config.BadgeTypes.Count > 0);
            _questBadge.SetActive(config.BadgeTypes.Contains(BadgeType.Quest));
            _orderBadge.SetActive(config.BadgeTypes.Contains(BadgeType.Order));
            _timedOrderBadge.SetActive(config.BadgeTypes.Contains(BadgeType.TimedOrder));
            var isWorldEveentBadgeRequired = config.BadgeTypes.Contains(BadgeType.WorldEvent);
            _worldEventBadge.SetActive(isWorldEveentBadgeRequired);
            // The world event image is fetched only when its badge is visible. Otherwise the
            // hidden image keeps whatever sprite it already had.
            if (isWorldEveentBadgeRequired) {
                _worldEventBadgeImage.AsyncLoadSprite(config.WorldEventBadgeImageName);
            }
        }

        public void OnRemoveItemTapped()
        {
            _delegate.OnDiscardItemTapped(_itemId, _amount);
        }

        public void OnItemTapped()
        {
            // The as cast yields null if this cell's transform is not a RectTransform.
            _delegate.OnItemTapped(this, transform as RectTransform);
        }

        /// <summary>
        /// This is the cell's position in the collection. The delegate turns it into an item id
        /// through its data provider.
        /// </summary>
        public int Index { get; set; }
    }
}
