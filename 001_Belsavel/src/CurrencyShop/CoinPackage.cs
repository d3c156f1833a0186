using System;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Currency;
using Belsavel.Shop;

namespace Belsavel.CurrencyShop
{
    /// <summary>
    /// A coin package from game data, bought with gems: name, item and gem price come from the
    /// package's base message, and how many coins it grants is up to the subclass.
    /// </summary>
    public abstract class CoinPackage : ICurrencyShopItem
    {
        const string kFailedPurchaseCantAffordString = "Can't afford purchase of coin package";
        const string kPriceImage = "icon_gem.png";

        protected ICoinPackageMessage _coinPackageMessage;

        protected CoinPackage(ICoinPackageMessage coinPackageMessage)
        {
            _coinPackageMessage = coinPackageMessage;
        }

        public abstract int RewardAmount { get; }

        public string Name
        {
            get { return _coinPackageMessage.BasePackage._name; }
        }

        public int Price
        {
            get { return _coinPackageMessage.BasePackage._favorCost; }
        }

        public string PriceString
        {
            get { return Price.ToString(); }
        }

        public string PriceImage
        {
            get { return kPriceImage; }
        }

        public string PriceCurrencyName
        {
            get { return GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("FAVOR:CURRENCY"); }
        }

        public CurrencyType RewardType
        {
            get { return CurrencyType.COINS; }
        }

        public int ItemId
        {
            get { return _coinPackageMessage.BasePackage._itemId; }
        }

        // Sold for gems from game data: no store product, discount, banner or image of its own.
        public int Discount
        {
            get { return 0; }
        }

        public string ProductId
        {
            get { return string.Empty; }
        }

        public StoreProductType ProductType
        {
            get { return StoreProductType.CoinPackage; }
        }

        public string Image
        {
            get { return string.Empty; }
        }

        public StoreProductBannerType BannerType
        {
            get { return StoreProductBannerType.None; }
        }

        /// <summary>
        /// Spends the gem price and adds the coins, then tells the server which package was bought;
        /// when the user can't afford it nothing moves and the error callback runs.
        /// </summary>
        public void Purchase(Action<string> successCallback, Action<string> errorCallback, Action cancelCallback)
        {
            ILegacyCurrencyManager currencyManager = LegacyCurrencyManagerFactory.GetCurrencyManager();
            if (!currencyManager.CheckIfUserCanAfford(Price, CurrencyType.GEMS))
            {
                errorCallback(kFailedPurchaseCantAffordString);
                return;
            }

            int rewardAmount = RewardAmount;
            currencyManager.SpendCurrency(Price, CurrencyType.GEMS);
            currencyManager.AddCurrency(rewardAmount, CurrencyType.COINS);

            BuyItemChangeEventMessage buyItemEvent = new BuyItemChangeEventMessage();
            buyItemEvent.itemId = ItemId;
            buyItemEvent.quantity = 1;
            Singleton<ChangeEventController>.Instance.AddChangeEvent(buyItemEvent);

            successCallback(rewardAmount.ToString("n0"));
        }
    }
}
