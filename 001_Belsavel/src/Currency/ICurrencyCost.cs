/*
 * A cost made of several currency amounts, flagged by whether all are required; costs combine
 * through AddCost.
 */
namespace Belsavel.Currency
{
    public interface ICurrencyCost
    {
        bool RequiresAll { get; }
        ICurrencyAmount[] CurrencyAmounts { get; }
        ICurrencyCost AddCost(ICurrencyCost cost);
    }
}
