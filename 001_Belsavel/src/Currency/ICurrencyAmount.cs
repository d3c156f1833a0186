/*
 * An amount of one currency that can check and then apply spending or gaining against other
 * amounts; a hook list and a settable gain hook can adjust the long values involved.
 */
using Belsavel.Core;

namespace Belsavel.Currency
{
    public interface ICurrencyAmount
    {
        HookList<ICurrencyAmount, long> AmountHookList { get; }
        IHook<ICurrencyAmount, long> GainHook { get; set; }
        int CurrencyId { get; }
        long Amount { get; }
        bool CanSpend(ICurrencyAmount spentAmount);
        bool Spend(ICurrencyAmount spentAmount);
        bool CanGain(ICurrencyAmount gainedAmount);
        bool Gain(ICurrencyAmount gainedAmount);
    }
}
