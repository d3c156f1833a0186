/*
 * Currency handling keyed by CurrencyType with plain int amounts: affordability checks, shortfall,
 * spending, adding, balance and display formatting, plus a change event; affordability and
 * spending default to DEFAULT_CURRENCY when no type is given.
 */
using Belsavel.Core;
using Belsavel.Currency;
using System;

namespace Belsavel.Currency
{
    public interface ILegacyCurrencyManager : IDisposable
    {
        S8Event<CurrencyType> OnUserCurrencyChanged { get; set; }

        bool CheckIfUserCanAfford(int cost, CurrencyType currencyType = CurrencyType.DEFAULT_CURRENCY);
        
        int CurrencyMissing(int cost, CurrencyType currencyType);

        bool SpendCurrency(int cost, CurrencyType currencyType = CurrencyType.DEFAULT_CURRENCY);
        
        void AddCurrency(int value, CurrencyType currencyType);

        int CurrencyAmount(CurrencyType currencyType);
        
        string FormatCurrencyString(int amount);
    }
}
