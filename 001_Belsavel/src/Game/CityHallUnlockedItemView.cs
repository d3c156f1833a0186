/*
 * Draws one cell of the unlocked-items list and forwards a press on it to its controller. The
 * config carries what CityHallUnlockedItemsCollectionViewController.OnSetupElement reads from an
 * item or craft. Configure sets the name and image and shows the quantity only above one. Index is
 * assigned by the collection view and picks which tooltip the controller toggles.
 */
using System;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class CityHallUnlockedItemViewConfig
    {
        public CityHallUnlockedItemsCollectionViewController controller;
        public string prefabName;
        public string itemImagePath;
        public string itemName;
        public int itemQuantity;

        public CityHallUnlockedItemViewConfig()
        {
        }
    }

    public class CityHallUnlockedItemView : MonoBehaviour, IConfigurable<CityHallUnlockedItemViewConfig>, ICollectionViewElement
    {
        [SerializeField]
        private FontController _nameText;

        [SerializeField]
        private FontController _quantityText;

        [SerializeField]
        private UI3DImage _itemImage;

        private CityHallUnlockedItemsCollectionViewController _controller;

        #region IConfigurable implementation

        public void Configure(CityHallUnlockedItemViewConfig config)
        {
            _controller = config.controller;
            _nameText.text = config.itemName;
            _itemImage.Setup(config.prefabName, config.itemImagePath, true);
            // A quantity of 1, which every unlocked item and craft gets, hides the label; 1200
            // shows as "1,200" with the culture's separators.
            bool showQuantity = config.itemQuantity > 1;
            _quantityText.gameObject.SetActive(showQuantity);

            if (showQuantity)
            {
                _quantityText.text = config.itemQuantity.ToString("n0");
            }
        }

        public void CleanUp()
        {
            _itemImage.Cleanup();
        }

        #endregion

        #region ICollectionViewElement implementation

        public int Index { get; set; }

        #endregion

        public void OnItemPressed()
        {
            // The controller uses this index to choose between the item tooltip and the craft
            // tooltip.
            _controller.ToggleTooltip(Index, this.gameObject);
        }
    }
}
