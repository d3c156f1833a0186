/*
 * Fills the bundle pack dialog from the BundlePacksManager singleton: the title, the discount,
 * either a countdown or a fixed label in its place, one loaded cell per item, and the prices. The
 * buttons forward to the controller, so Configure must have run before they are pressed. When the
 * countdown runs out it calls the controller's CloseDialog.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.BundlePacks;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.CurrencyShop;
using Belsavel.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// The bundle pack dialog. Each item of the offer is a cell made from the item's own prefab.
    /// </summary>
    public class BundlePackView : MonoBehaviour, IConfigurable<BundlePackViewController>
    {
        [SerializeField] private FontController _titleLabel;
        [SerializeField] private FontController _discountLabel;
        [SerializeField] private FontController _priceLabel;
        [SerializeField] private FontController _basePriceLabel;
        [SerializeField] private CountdownLabel _timer;
        [SerializeField] private FontController _labelInPlaceOfTimer;
        [SerializeField] private GameObject _itemContainer;

        private BundlePackViewController _controller;

        public void Configure(BundlePackViewController controller)
        {
            _controller = controller;
            var bundlePacks = BundlePacksManager.Instance;

            _titleLabel.text = bundlePacks.Title;

            // Zero or negative discounts hide the label rather than showing "0%".
            _discountLabel.gameObject.SetActive(bundlePacks.DisplayedDiscount > 0);
            // The discount fills the first format item of the localized string. The text is set
            // even while the label is hidden.
            _discountLabel.text = string.Format(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("BUNDLEPACKS:PERCENT_OFF"), bundlePacks.DisplayedDiscount);

            // Exactly one of the countdown and the fallback label is shown.
            _timer.gameObject.SetActive(bundlePacks.ShouldShowTimer);
            _labelInPlaceOfTimer.gameObject.SetActive(!bundlePacks.ShouldShowTimer);
            if (bundlePacks.ShouldShowTimer)
            {
                _timer.SetupCountdown(bundlePacks.TimeLeft, bundlePacks.FormatTimeLeftString, null, _controller.CloseDialog);
            }
            else
            {
                _labelInPlaceOfTimer.text = bundlePacks.LabelInPlaceOfTimer;
            }

            List<IBundlePackItem> items = bundlePacks.Items;
            for (int i = 0; i < items.Count; i++)
            {
                IBundlePackItem item = items[i];
                // The callback configures each cell once it has been made, so the item's prefab
                // must carry a BundlePackItemView. The item is a local of each iteration, so every
                // callback keeps its own item.
                PrefabLoader.InstantiateOnObject(_itemContainer, item.PrefabName, obj =>
                {
                    obj.GetComponent<BundlePackItemView>().Configure(_controller, item);
                });
            }

            // Prices are filled now, and RefreshPrices can be called again later when the store's
            // products change.
            RefreshPrices();
        }

        /// <summary>
        /// A product the store has not given yet shows no price.
        /// </summary>
        public void RefreshPrices()
        {
            IStoreProduct product = BundlePacksManager.Instance.Product;
            IStoreProduct baseProduct = BundlePacksManager.Instance.BaseProduct;
            // A missing product sets an empty string, so the label never keeps an older price.
            _priceLabel.text = product != null ? product.FormattedPrice : string.Empty;
            _basePriceLabel.text = baseProduct != null ? baseProduct.FormattedPrice : string.Empty;
        }

        public void OnPurchasePressed()
        {
            _controller.Purchase();
        }

        public void OnClosePressed()
        {
            _controller.CloseDialog();
        }
    }
}
