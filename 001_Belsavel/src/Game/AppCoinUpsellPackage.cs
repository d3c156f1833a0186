/*
 * Sells coins for gems in the currency shop by wrapping a coin package as a shop item. The
 * constructor asks the currency package converter to turn the package's coin reward into an item
 * list, a coin reward and a gem price, and these stay fixed for the object's lifetime. Purchase
 * checks affordability, spends the gems, adds the coins and logs the coin flow. It then raises a
 * buy-all change event listing every converted item and calls back with success. The remaining
 * shop-item properties return constants.
 */
using System;
using System.Collections.Generic;
using Belsavel.CurrencyShop;
using Belsavel.Currency;
using Belsavel.Items;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Shop;
using UnityEngine;

namespace Belsavel.Game
{
    public class AppCoinUpsellPackage : ICurrencyShopItem
    {
        const string kFailedPurchaseCantAffordString = "Can't afford purchase of coin package";
        const string kFailedPurchaseLogString = "Can't afford purchase of coin package {0} {1}";
        const string kSuccessCallbackString = "Succesfully bought coin packages";
        const string kPriceImage = "icon_gem.png";

        IEnumerable<IItem> _packages;

        public AppCoinUpsellPackage(CoinPackage coinPackage)
        {
            // RewardAmount is read only once, so Price and RewardAmount keep the values computed
            // at construction time.
            int rewardAmount = coinPackage.RewardAmount;

            ICurrencyPackageConverter currencyConverter = CurrencyPackageConverterFactory.GetCurrencyPackageConverter();
            _packages = currencyConverter.PurchaseListForCurrency(rewardAmount, CurrencyType.COINS);
            RewardAmount = currencyConverter.RewardAmountForCurrency(rewardAmount, CurrencyType.COINS);
            Price = currencyConverter.FavorCostForCurrency(rewardAmount, CurrencyType.COINS);

            Name = coinPackage.Name;
        }

        /// <summary>
        /// Affordability is checked against the gem balance because Price is a gem amount.
        /// </summary>
        public bool CanPurchase()
        {
            if(!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(Price, CurrencyType.GEMS))
            {
                return false;
            }
            return true;
        }

        public void Purchase(Action<string> successCallback, Action<string> errorCallback, Action cancelCallback)
        {
            // On this path nothing is spent or added; only errorCallback runs.
            if(!CanPurchase())
            {
                errorCallback(kFailedPurchaseCantAffordString);
                return;
            }

            // Gems are spent before coins are added, using the Price and RewardAmount fixed in the
            // constructor.
            LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(Price, CurrencyType.GEMS);
            LegacyCurrencyManagerFactory.GetCurrencyManager().AddCurrency(RewardAmount, CurrencyType.COINS);

            int coinTracked = RewardAmount;
            CoinFlowTrackUtils.LogCoinflow(true, "GemPurchaseUpsell", null, null, string.Empty, 0, coinTracked);

            // The event carries parallel lists: the item id at each position pairs with the
            // quantity at the same position.
            BuyAllItemsChangeEventMessage buyAllItemsEvent = new BuyAllItemsChangeEventMessage(AppBuyAllItemsChangeEventSource.COIN_UPSELL);
            buyAllItemsEvent.itemIds = new List<int>();
            buyAllItemsEvent.quantities = new List<int>();

            foreach (IItem item in _packages)
            {
                buyAllItemsEvent.itemIds.Add(item.ItemId);
                buyAllItemsEvent.quantities.Add(item.Quantity);
            }

            Singleton<ChangeEventController>.Instance.AddChangeEvent(buyAllItemsEvent);

            successCallback(kSuccessCallbackString);
        }

        public string Name { get; private set; }
        public int Price { get; private set; }
        public string PriceString
        {
            get
            {
                return Price.ToString();
            }
        }

        public string PriceImage
        {
            get
            {
                return kPriceImage;
            }
        }

        public string PriceCurrencyName
        {
            get
            {
                // The currency name is looked up in the localized strings on every read.
                return GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("FAVOR:CURRENCY") ;
            }
        }

        public int RewardAmount { get; private set; }

        public CurrencyType RewardType
        {
            get
            {
                return CurrencyType.COINS;
            }
        }

        /// <summary>
        /// This property and the ones below return fixed values: id 0, no discount, no product id,
        /// no image and no banner. The empty Image makes AppCurrencyShopUtil choose a numbered coin
        /// image.
        /// </summary>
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
                return string.Empty;
            }
        }

        public StoreProductType ProductType
        {
            get
            {
                return StoreProductType.CoinPackage;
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
    }
}
