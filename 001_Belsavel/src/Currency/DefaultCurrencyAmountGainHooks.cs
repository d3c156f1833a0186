/*
 * Two gain hooks that limit a gain by the user's cap for that currency, read from the shared cap
 * map and the shared currency manager. A cap of 0 means no limit, so the base value passes
 * unchanged.
 */
using Belsavel.Core;
using System;

namespace Belsavel.Currency
{
	/// <summary>
	/// All or nothing: with a cap of 100 and a balance of 80, a gain of 30 gives 0, while a gain of
	/// 20 passes whole.
	/// </summary>
	public class CurrencyCapFullGainHook : IHook<ICurrencyAmount, long>
	{
		public CurrencyCapFullGainHook()
		{ }

		public long GetValue(ICurrencyAmount target, long baseValue)
		{
			int currencyId = target.CurrencyId;
			long capAmount = UserGameCurrencyCapMapFactory.GetCapMap().GetCurrencyCapAmount(currencyId);
			
			if (capAmount == 0)
			{
				return baseValue;
			}
			
			long currentUserAmount = CurrencyManagerFactory.GetCurrencyManager().GetUserCurrency(currencyId).Amount;
			if ((capAmount - currentUserAmount) >= baseValue)
			{
				//Normal Gain
				return baseValue;
			}
			else
			{
				//No gain
				return 0;
			}
		}
	}
	
	/// <summary>
	/// Trims the gain to the room left: a cap of 100, a balance of 80 and a gain of 30 give 20. A
	/// balance already over the cap gives 0.
	/// </summary>
	public class CurrencyCapPartialGainHook : IHook<ICurrencyAmount, long>
	{
		public CurrencyCapPartialGainHook()
		{ }

		public long GetValue(ICurrencyAmount target, long baseValue)
		{
			int currencyId = target.CurrencyId;
			long capAmount = UserGameCurrencyCapMapFactory.GetCapMap().GetCurrencyCapAmount(currencyId);
			
			if (capAmount == 0)
			{
				return baseValue;
			}
			
			long currentUserAmount = CurrencyManagerFactory.GetCurrencyManager().GetUserCurrency(currencyId).Amount;
			long currencyLeft = Math.Max(capAmount - currentUserAmount, 0);
			//Return the minimum of the amount left in the cap and the base value
			return Math.Min(currencyLeft, baseValue);
		}
	}
}
