using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.Currency;

namespace Belsavel.CurrencyShop
{
    /// <summary>
    /// Hands the upsell dialogs the currency packages to offer when the user is short of an amount.
    /// The game sets Instance to its own factory, which knows where its packages come from.
    /// </summary>
    public abstract class CurrencyPackageFactory
    {
        public static CurrencyPackageFactory Instance { get; set; }

        public abstract void GetCoinPackages(int amount, Action<List<ICurrencyShopItem>> callback);

        public abstract void GetFavorPackages(int amount, Action<List<ICurrencyShopItem>> callback, Action errorCallback = null);

        /// <summary>
        /// Passes on the items the filter accepts, in their order; possibly none.
        /// </summary>
        public virtual void GetUpsellPurchaseablesForPredicate(ICurrencyShopItem[] items, ICurrencyShopItemsPredicate filter, Action<List<ICurrencyShopItem>> callback)
        {
            callback(items.Where(filter.Accepts).ToList());
        }

        /// <summary>
        /// The standard upsell offers the packages of the currency that cover the amount alone.
        /// </summary>
        protected ICurrencyShopItemsPredicate CreateStandardUpsellPredicate(int amount, CurrencyType currencyType)
        {
            return new StandardUpsellPredicate(amount, currencyType);
        }

        private class StandardUpsellPredicate : ICurrencyShopItemsPredicate
        {
            private int _amount;
            private CurrencyType _currencyType;

            public StandardUpsellPredicate(int amount, CurrencyType currencyType)
            {
                _amount = amount;
                _currencyType = currencyType;
            }

            public bool Accepts(ICurrencyShopItem item)
            {
                return item.RewardType == _currencyType && item.RewardAmount >= _amount;
            }
        }
    }
}
