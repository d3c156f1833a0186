/*
 * Drives one currency shop item view. Present asks PrefabLoader to create the prefab under the
 * parent object. Its callback takes the CurrencyShopItemView and calls Refresh, which builds a
 * config from the item, the data source and the index. Dismiss hands the object back to
 * PrefabLoader and drops the view reference. A buy press from the view reaches the shop delegate
 * together with the item and the index.
 */
using UnityEngine;
using System;
using Belsavel.Core;
using Belsavel.CurrencyShop;
using Belsavel.Currency;
using Belsavel.Shop;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class CurrencyShopItemViewController : IPoolableViewController
    {
        private GameObject _parentObject;
        private ICurrencyShopItem _item;
        private string _prefabName;
        private bool _isFavor;
        /// <summary>
        /// Slot index of this item. It keys the bonus lookup, the image path, the purchase call and
        /// the view's registry entry.
        /// </summary>
        private int _index;

        private ICurrencyShopDelegate _currencyShopDelegate;
        private ICurrencyShopItemDataSource _currencyShopItemDataSource;

        /// <summary>
        /// Null until the prefab-load callback runs, and null again after Dismiss. Refresh and
        /// Dismiss both check it.
        /// </summary>
        private CurrencyShopItemView _view;

        public CurrencyShopItemViewController(
            GameObject parentObject,
            ICurrencyShopDelegate currencyShopDelegate,
            ICurrencyShopItemDataSource currencyShopItemDataSource,
            ICurrencyShopItem item,
            string prefabName,
            bool isFavor,
            int index)
        {
            this._parentObject = parentObject;
            this._currencyShopDelegate = currencyShopDelegate;
            this._currencyShopItemDataSource = currencyShopItemDataSource;

            this._item = item;
            this._prefabName = prefabName;
            this._isFavor = isFavor;
            this._index = index;
        }

        /// <summary>
        /// Only stored and exposed; nothing in this class reads it.
        /// </summary>
        public bool IsFavor { get { return this._isFavor; } }

        public void Present()
        {
            ShowView();
        }

        /// <summary>
        /// Does nothing until the view exists. Each call re-reads the item and the data source, so
        /// a later Refresh shows changed values such as a new bonus amount.
        /// </summary>
        public void Refresh()
        {
            if (_view != null)
            {
                _view.Configure(
                    new CurrencyShopItemViewConfig
                    {
                        packageName = PackageName,
                        amount = RewardAmount,
                        cost = Cost,
                        imagePath = ImagePath,
                        bonusAmount = BonusAmount,
                        controller = this,
                        index = _index
                    }
                );
            }
        }

        /// <summary>
        /// Releases the object under the same prefab name that was used to create it. Clearing
        /// _view afterwards makes later Refresh and Dismiss calls do nothing.
        /// </summary>
        public void Dismiss()
        {
            if (_view != null)
            {
                PrefabLoader.DestroyObject(_view.gameObject, _prefabName, 5);
                _view = null;
            }
        }

        #region ItemGetters

        private string PackageName
        {
            get
            {
                return _item.Name;
            }
        }

        public int RewardAmount
        {
            get
            {
                return _item.RewardAmount;
            }
        }

        private string Cost
        {
            get
            {
                return _item.PriceString;
            }
        }

        public string ImagePath
        {
            get
            {
                // Built from both the item and the slot index, so identical items in different
                // slots may use different images.
                return AppCurrencyShopUtil.GetCurrencyImagePath(_item, _index);
            }
        }

        private int BonusAmount
        {
            get
            {
                // Taken from the data source by slot index rather than from the item.
                return _currencyShopItemDataSource.BonusAmount(_index);
            }
        }
        #endregion

        #region OnEvents

        /// <summary>
        /// Called through the view. If the controller was built with a null item and Present has
        /// run, the delegate receives the DefaultItem.
        /// </summary>
        public void OnBuyButtonPressed()
        {
            _currencyShopDelegate.OnPurchasePressed(_item, _index);
        }

        #endregion

        #region Private

        private void ShowView()
        {
            // Replaces a null item before the getters read it. The replacement happens only in
            // Present, so Refresh can only succeed after this point anyway.
            _item = _item ?? new DefaultItem();

            PrefabLoader.InstantiateOnObject(
                this._parentObject,
                this._prefabName,
                (GameObject obj) =>
                {
                    // The view is only known once the asynchronous load completes, which is why
                    // configuring happens here.
                    _view = obj.GetComponent<CurrencyShopItemView>();
                    Refresh();
                }
            );
        }

        /// <summary>
        /// Placeholder item holding empty or zero values, a null ProductId, a Bundle product type
        /// and no banner. With it, the view shows an empty name and an empty amount, because 0 is
        /// at or below zero.
        /// </summary>
        private class DefaultItem : ICurrencyShopItem
        {
            public string Name
            {
                get
                {
                    return string.Empty;
                }
            }

            public int Price
            {
                get
                {
                    return 0;
                }
            }

            public string PriceString
            {
                get
                {
                    return string.Empty;
                }
            }

            public string PriceImage
            {
                get
                {
                    return string.Empty;
                }
            }

            public string PriceCurrencyName
            {
                get
                {
                    return string.Empty;
                }
            }

            public int RewardAmount
            {
                get
                {
                    return 0;
                }
            }

            public CurrencyType RewardType
            {
                get
                {
                    return new CurrencyType();
                }
            }

            public int ItemId
            {
                get
                {
                    return 0;
                }
            }

            public int Discount
            {
                get
                {
                    return 0;
                }
            }

            public string ProductId
            {
                get
                {
                    return null;
                }
            }

            public StoreProductType ProductType
            {
                get
                {
                    return StoreProductType.Bundle;
                }
            }
            public string Image
            {
                get
                {
                    return string.Empty;
                }
            }

            public StoreProductBannerType BannerType
            {
                get
                {
                    return StoreProductBannerType.None;
                }
            }

            /// <summary>
            /// Does nothing and invokes none of the callbacks.
            /// </summary>
            public void Purchase(Action<string> successCallback, Action<string> errorCallback, Action cancelCallback)
            {
            }
        }
        #endregion
    }
}
