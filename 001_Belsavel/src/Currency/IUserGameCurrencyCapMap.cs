/*
 * Per-currency caps for the user, read by currency ID and raised by a reward.
 */
namespace Belsavel.Currency
{
    public interface IUserGameCurrencyCapMap
    {
        long GetCurrencyCapAmount(int currencyId);
        bool AddToCurrencyCapAmount(ICurrencyReward addReward);
    }
}
