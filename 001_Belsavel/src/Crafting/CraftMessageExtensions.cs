/*
 * Extension methods that derive values from a CraftMessage. Maturity and fertilize cost pass
 * through the CraftHooks lists so other code can adjust them. Currency cost groups are wrapped in
 * GameCurrencyCost, or replaced by NullCurrencyCost when absent.
 */
using Belsavel.Crafting.Hooks;
using Belsavel.Currency;

namespace Belsavel.Crafting
{
	public static class CraftMessageExtensions
	{
		/// <summary>
		/// The cost is prorated by the current converter using the hooked maturity and the
		/// remaining time. The prorated value is then passed to fertilizeCostHooks together with
		/// the base cost and remaining time. timeRemaining is cast to int for the converter.
		/// </summary>
		public static int GetFertilizeCost(this CraftMessage message, long timeRemaining)
		{
			FertilizeCostInfo info = new FertilizeCostInfo(message.fertilizeCost, timeRemaining);

			ICurrencyConverter converter = CurrencyConverterFactory.GetFactory();
			int maturity = GetMaturity(message);

			int fertilizeCost = converter.ProratedFertilizeCost(maturity, message.fertilizeCost, (int)timeRemaining);
			int newFertilizeCost = CraftHooks.fertilizeCostHooks.Apply(info, fertilizeCost);

			return newFertilizeCost;
		}

		public static int GetMaturity(this CraftMessage message)
		{
			int maturity = CraftHooks.maturityHooks.Apply(message, message.maturity);
			return maturity;
		}

		public static string GetCraftKey(this CraftMessage message)
		{
			// The key is "craft" followed by the id, for example "craft42".
			return "craft" + message.craftId;
		}

		public static ICurrencyCost GetCurrencyCost(this CraftMessage message)
		{
			if (message.currencyCostGroupMessage == null)
			{
				// A shared null object is returned instead of null, so callers such as CraftUtils
				// can call IsValid without a null check.
				return NullCurrencyCost.Instance;
			}

			GameCurrencyCost cost = new GameCurrencyCost(message.currencyCostGroupMessage);
			return cost;
		}

		public static ICurrencyCost GetFertilizeCurrencyCost(this CraftMessage message)
		{
			if (message.fertilizeCurrencyCostGroupMessage == null)
			{
				return NullCurrencyCost.Instance;
			}

			GameCurrencyCost cost = new GameCurrencyCost(message.fertilizeCurrencyCostGroupMessage);
			return cost;
		}
	}
}
