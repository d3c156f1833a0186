/*
 * Fills one currency shop item's UI from a config and forwards its buy press to the controller it
 * was given. Configure must run before OnBuyButtonPressed, since that is where the controller and
 * index are stored. Configure also registers this item's RectTransform under a key built from the
 * shop prefix and the item index.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.CurrencyShop;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class CurrencyShopItemView : MonoBehaviour, IConfigurable<CurrencyShopItemViewConfig>
    {
        [SerializeField] private GameObject _bonusView;
        [SerializeField] private Image _itemImage;
        [SerializeField] private FontController _nameText;
        [SerializeField] private FontController _amountText;
        [SerializeField] private FontController _bonusAmountText;
        [SerializeField] private FontController _costText;

        private CurrencyShopItemViewController _controller;
        private int _index;

        /// <summary>
        /// Each call overwrites every field, so a reused view shows only the latest config. For
        /// example, amount 1500 becomes "1,500" under the "n0" format with an English culture,
        /// while 0 or a negative amount leaves the text empty. The bonus panel is shown only when
        /// bonusAmount is above zero.
        /// </summary>
        public void Configure(CurrencyShopItemViewConfig config)
        {
            _controller = config.controller;
            _index = config.index;
            UpdateRegistry();

            _nameText.text = config.packageName;
            _amountText.text = config.amount <= 0 ? string.Empty : config.amount.ToString("n0");
            if (config.bonusAmount > 0)
            {
                _bonusView.SetActive(true);
                _bonusAmountText.text = string.Format(AppSharedStrings.CurrencyBonusAmount, config.bonusAmount.ToString("n0"));
            }
            else
            {
                _bonusView.SetActive(false);
            }
            _costText.text = config.cost;
            _itemImage.AsyncLoadSprite(config.imagePath);
        }

        private void UpdateRegistry()
        {
            // The key is removed before it is registered again. This lets a repeated Configure for
            // the same index point the key at this view's RectTransform.
            Registry<RectTransform>.Instance.Unregister(CurrencyShopViewController.kCurrencyShopItemRectTransformRegistryPrefix + _index);
            Registry<RectTransform>.Instance.Register(CurrencyShopViewController.kCurrencyShopItemRectTransformRegistryPrefix + _index, GetComponent<RectTransform>());
        }

        /// <summary>
        /// Relays the press to the controller that Configure stored.
        /// </summary>
        public void OnBuyButtonPressed()
        {
            _controller.OnBuyButtonPressed();
        }
    }
}
