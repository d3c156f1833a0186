/*
 * A reward expressed as an array of currency amounts.
 */
namespace Belsavel.Currency
{
    public interface ICurrencyReward
    {
        ICurrencyAmount[] CurrencyAmounts { get; }
    }
}
