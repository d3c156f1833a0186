/*
 * Keeps the user's cap for each currency, rebuilt from the cap list message and raised locally by
 * rewards. Both paths broadcast a UserCurrencyCapChangedEvent through EventManager with the ids
 * touched. A currency with no cap entry reports 0, which the gain hooks read as no cap.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using System.Linq;
using Belsavel.Events;

namespace Belsavel.Currency
{
	public class UserGameCurrencyCapMap : GameContextModel<UserGameCurrencyCapListMessage>, IUserGameCurrencyCapMap
	{
		public const string kUserCurrencyCapListPropertyName = "UserCurrencyCapList";
		
		private Dictionary<int, ICurrencyCap> _currencyCapMap = new Dictionary<int, ICurrencyCap>();
		
		public long GetCurrencyCapAmount(int currencyId)
		{
			if (_currencyCapMap.ContainsKey(currencyId) == false)
			{
				return 0;
			}
			
			return _currencyCapMap[currencyId].GetCapAmount();
		}
		
		/// <summary>
		/// Works in two passes. The first checks every amount against its cap and stops at the
		/// first one that can't be added. The second applies them all, so a rejected reward changes
		/// no cap amount. A currency with no cap gets a zero entry in the first pass, also appended
		/// to Data.values, and that entry stays even when the reward is rejected.
		/// </summary>
		public bool AddToCurrencyCapAmount(ICurrencyReward addReward)
		{
			for (int i = 0; i < addReward.CurrencyAmounts.Length; ++i)
			{
				ICurrencyAmount capAmount = addReward.CurrencyAmounts[i];
				var currencyCap = _currencyCapMap.GetValueOrDefault(capAmount.CurrencyId);
				if ( currencyCap == null )
				{
					//add a place holder that starts at 0.
					UserGameCurrencyCapMessage newCurrencyCap = new UserGameCurrencyCapMessage(capAmount.CurrencyId, 0);
					currencyCap = new UserGameCurrencyCap(newCurrencyCap);
					_currencyCapMap[capAmount.CurrencyId] = currencyCap;
					if (this.Data != null)
					{
						this.Data.values = this.Data.values ?? new UserGameCurrencyCapMessage[0];
						Array.Resize(ref Data.values, Data.values.Length + 1);
						Data.values[Data.values.Length - 1] = newCurrencyCap;
					}
				}
				
				//If any of the currencies are out of bounds, return out of bounds from the whole thing
				if (currencyCap.CanAddToCapAmount(capAmount) == false)
				{
					return false;
				}
			}
			
			//All are in bounds create an event and return true
			var capEvent = new UserCurrencyCapChangedEvent();
			// Every id here was found or created in the first pass, so the lookup finds an entry.
			for (int j = 0; j < addReward.CurrencyAmounts.Length; ++j)
			{
				ICurrencyAmount capAmount = addReward.CurrencyAmounts[j];
				var currencyCap = _currencyCapMap.GetValueOrDefault(capAmount.CurrencyId);
				currencyCap.AddToCapAmount(capAmount);
				capEvent.CurrencyIds.Add(capAmount.CurrencyId);
			}
			
			EventManager.Broadcast(capEvent);
			
			return true;
		}

		protected override void HandleDataUpdated(UserGameCurrencyCapListMessage data)
		{
			// Clearing first means a null message leaves no caps and raises no event. Otherwise
			// one event carries every id in the message, and a repeated id replaces the earlier
			// entry.
			_currencyCapMap.Clear();
			if (data == null || data.values == null)
			{
				return;
			}
			
			var capEvent = new UserCurrencyCapChangedEvent();
			for (int i = 0; i < data.values.Length; ++i)
			{
				UserGameCurrencyCap userGameCurrencyCap = new UserGameCurrencyCap(data.values[i]);
				_currencyCapMap[userGameCurrencyCap.CurrencyId] = userGameCurrencyCap;
				capEvent.CurrencyIds.Add(userGameCurrencyCap.CurrencyId);
			}
			
			EventManager.Broadcast(capEvent);
		}
	}
}
