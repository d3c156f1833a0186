/*
 * For a needed quantity of a currency type, reports a favor cost, a reward amount, and a list of
 * items to purchase.
 */
using Belsavel.Items;
using System.Collections.Generic;

namespace Belsavel.Currency
{
    public interface ICurrencyPackageConverter
    {
        int FavorCostForCurrency(int quantityNeeded, CurrencyType currencyType);
        int RewardAmountForCurrency(int quantityNeeded, CurrencyType currencyType);
        IEnumerable<IItem> PurchaseListForCurrency(int quantityNeeded, CurrencyType currencyType);
    }
}
