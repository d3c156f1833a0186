/*
 * Fills a currency amount group message from a cost or a reward, writing one amount message for
 * each currency amount, in the same order. Costs also copy RequiresAll, while rewards leave
 * requireAll as it was.
 */
namespace Belsavel.Currency
{
	public static class GameCurrencyAmountGroupExtensions
	{
		public static void InitializeFromICurrencyCost(this GameCurrencyAmountGroupMessage message, ICurrencyCost cost)
		{
			message.requireAll = cost.RequiresAll;
			InitializeFromCurrencyAmounts(message, cost.CurrencyAmounts);
		}
		
		public static void InitializeFromICurrencyReward(this GameCurrencyAmountGroupMessage message, ICurrencyReward currencyReward)
		{
			InitializeFromCurrencyAmounts(message, currencyReward.CurrencyAmounts);
		}
		
		private static void InitializeFromCurrencyAmounts(GameCurrencyAmountGroupMessage message, ICurrencyAmount[] amounts)
		{
			// Replaces any earlier amounts rather than adding to them. An empty array of amounts
			// gives an empty message array.
			message.currencyAmounts = new GameCurrencyAmountMessage[amounts.Length];
			for (int j = 0; j < amounts.Length; j++)
			{
				ICurrencyAmount currentAmount = amounts[j];
				GameCurrencyAmountMessage gameCurrencyAmountMessage = new GameCurrencyAmountMessage();
				gameCurrencyAmountMessage.currencyId = currentAmount.CurrencyId;
				gameCurrencyAmountMessage.amount = currentAmount.Amount;
				message.currencyAmounts[j] = gameCurrencyAmountMessage;
			}
		}
	}
}
