/*
 * Central access to currencies and the user's balances: looks up currencies by ID, lists the
 * user's amounts, checks affordability and spends a cost either in one chosen currency ID or
 * across all of its currencies, and adds a whole reward or a single amount.
 */
using Belsavel.Core;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Belsavel.Currency
{
    public interface ICurrencyManager
    {
        S8Event<HashSet<int>> OnUserCurrencyChanged { get; set; }

        IEnumerable<ICurrency> GetAvailableCurrencies();
        ICurrency GetCurrency(int currencyId);

        ICurrencyAmount GetUserCurrency(int currencyId);
        ReadOnlyCollection<ICurrencyAmount> GetUserCurrencyList();

        bool CheckIfUserCanAfford(ICurrencyCost cost, int currencyId);
        bool CheckIfUserCanAffordAll(ICurrencyCost cost);

        bool SpendCurrency(ICurrencyCost cost, int currencyId);
        bool SpendAllCurrency(ICurrencyCost cost);

        bool GainCurrency(ICurrencyReward currencyReward);
        bool GainCurrency(ICurrencyAmount currencyAmount);
    }
}
