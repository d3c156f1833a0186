/*
 * Upper limit for one currency, which can be read and, after a check, raised by adding an amount.
 */
namespace Belsavel.Currency
{
    public interface ICurrencyCap
    {
        int CurrencyId { get; }
        long GetCapAmount();
        bool CanAddToCapAmount(ICurrencyAmount addAmount);
        bool AddToCapAmount(ICurrencyAmount addAmount);
    }
}
