/*
 * Supplies the default gain hook for a currency ID, of the same type as ICurrencyAmount.GainHook.
 */
using Belsavel.Core;
using Belsavel.Currency;

namespace Belsavel.Currency
{
    public interface IDefaultCurrencyAmountGainHookFactory
    {
        IHook<ICurrencyAmount, long> GetDefaultGainHook(int currencyId);
    }
}
