using System.Collections.Generic;
using System.Linq;
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.CurrencyShop;

namespace Belsavel.Game
{
    /// <summary>
    /// Converts a shortfall of coins into the game's coin packages, priced in gems and granting
    /// coins by the user's level. Other currencies have no packages.
    /// </summary>
    public class AppCurrencyPackageConverter : CurrencyPackageConverter
    {
        protected override IEnumerable<ICurrencyShopItem> PackagesForCurrency(CurrencyType currencyType)
        {
            if (currencyType != CurrencyType.COINS)
            {
                return base.PackagesForCurrency(currencyType);
            }

            return GameContextModel<CoinPackageDictionaryMessage, AppCoinPackageList>.Instance.CoinPackages
                .Select(coinPackage => (ICurrencyShopItem)new AppCoinPackage(coinPackage));
        }
    }
}
