/*
 * Keeps two data-fed tables, one of currency definitions and one of the user's balances, and
 * offers checks, spends and gains over them. InitGameContextModel must run before anything else:
 * it creates both inner maps and binds each to its property name and cache type. Each map rebuilds
 * its dictionary whenever new data for it arrives. Every spend or gain goes through
 * UserCurrencyMap and then raises OnUserCurrencyChanged with the set of currency ids it touched,
 * so listeners can refresh just those.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Belsavel.Core;
using Belsavel.Core.AppConstants;
using Belsavel.Core.GameContext;
using Belsavel.Items;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Currency
{
	[System.Serializable]
	public class CurrencyManager : IGameContextModel, ICurrencyManager
	{		
		/// <summary>
		/// Lookup of currency definitions keyed by currency id, rebuilt from the currency list
		/// message and not changed in any other way.
		/// </summary>
		[System.Serializable]
		private class CurrencyMap : GameContextModel<GameCurrencyListMessage>
		{
			public const string kCurrencyListPropertyName = "CurrencyList";
			
			private Dictionary<int, ICurrency> _currencyMap = new Dictionary<int, ICurrency>();
			
			public IEnumerable<ICurrency> CurrencyEnumerable { get { return _currencyMap.Values; } }
			
			public ICurrency GetCurrency(int currencyId)
			{
				// An unknown id gives a new NullCurrency rather than null, so callers need no null
				// check.
				return _currencyMap.ContainsKey(currencyId) ? _currencyMap[currencyId] : new NullCurrency();
			}
			
			protected override void HandleDataUpdated(GameCurrencyListMessage data)
			{
				// Clearing first means a null message, or one with null values, leaves no
				// currencies. When the message repeats an id, the later entry wins.
				_currencyMap.Clear();
				if (data == null || data.values == null)
				{
					return;
				}
				
				for (int i = 0; i < data.values.Length; ++i)
				{
					GameCurrency gameCurrency = new GameCurrency(data.values[i]);
					_currencyMap[gameCurrency.CurrencyId] = gameCurrency;
				}
			}
		}

		/// <summary>
		/// The user's balances keyed by currency id. Unlike CurrencyMap, spends and gains also
		/// change it locally between data updates.
		/// </summary>
		[System.Serializable]
		private class UserCurrencyMap : GameContextModel<UserGameCurrencyListMessage>
		{
			public const string kUserCurrencyListPropertyName = "UserCurrencyList";
			
			private Dictionary<int, ICurrencyAmount> _userCurrencyInventory = new Dictionary<int, ICurrencyAmount>();

			public bool HasCurrency(int currencyId)
			{
				return _userCurrencyInventory.ContainsKey(currencyId);
			}
			
			public ICurrencyAmount GetUserCurrency(int currencyId)
			{
				// A currency the user doesn't hold gives a fresh NullCurrencyAmount, so a spend of
				// it is judged by that object's CanSpend.
				return HasCurrency(currencyId) ? _userCurrencyInventory[currencyId] : new NullCurrencyAmount();
			}
			
			public ReadOnlyCollection<ICurrencyAmount> GetUserCurrencyList()
			{
				// Builds a new list from the values, so later changes to the dictionary don't show
				// in the returned collection.
				return new List<ICurrencyAmount>(_userCurrencyInventory.Values).AsReadOnly();
			}
			
			public bool SpendCurrency(ICurrencyAmount spentAmount)
			{
				ICurrencyAmount userAmount = GetUserCurrency(spentAmount.CurrencyId);
				// If CanSpend fails, nothing is spent and false is returned. Otherwise the result
				// is whatever Spend reports.
				if (userAmount.CanSpend(spentAmount) == false)
				{
					return false;
				}
				
				return userAmount.Spend(spentAmount);
			}
			
			public bool GainCurrency(ICurrencyAmount gainedAmount)
			{
				int currencyId = gainedAmount.CurrencyId;

				//if we don't have the currency, initialize a user currency
				if (HasCurrency(currencyId) == false)
				{
					// A currency the user never held starts at a zero balance before the gain is
					// applied. The same new message is also appended to Data.values, so the stored
					// list gains an entry for it.
					GameCurrencyAmountMessage newUserCurrency = new GameCurrencyAmountMessage(currencyId, 0);
					_userCurrencyInventory[currencyId] = new GameCurrencyAmount(newUserCurrency);
					if (this.Data != null)
					{
						// Data.values may be null, so it becomes an empty array before being grown
						// by one.
						this.Data.values = this.Data.values ?? new GameCurrencyAmountMessage[0];
						Array.Resize(ref Data.values, Data.values.Length + 1);
						Data.values[Data.values.Length - 1] = newUserCurrency;						
					}

				}
				
				ICurrencyAmount userCurrency = _userCurrencyInventory[currencyId];
				return userCurrency.Gain(gainedAmount);
			}

			protected override void HandleDataUpdated(UserGameCurrencyListMessage data)
			{
				_userCurrencyInventory.Clear();
				if (data == null || data.values == null)
				{
					return;
				}
				
				for (int i = 0; i < data.values.Length; ++i)
				{
					GameCurrencyAmount gameCurrencyAmount = new GameCurrencyAmount(data.values[i]);
					_userCurrencyInventory[gameCurrencyAmount.CurrencyId] = gameCurrencyAmount;
				}
			}
		}

		/// <summary>
		/// Both maps stay null until InitGameContextModel creates them.
		/// </summary>
		[SerializeField]
		private UserCurrencyMap _userCurrencyMap;
		//Store currency table 
		[SerializeField]
		private CurrencyMap _currencyMap;

		/// <summary>
		/// Raised with the set of currency ids that a spend or gain touched.
		/// </summary>
		private S8Event<HashSet<int>> _onUserCurrencyChanged = new S8Event<HashSet<int>>();
		public S8Event<HashSet<int>> OnUserCurrencyChanged
		{
			get { return _onUserCurrencyChanged; }
			set { _onUserCurrencyChanged = value; }
		}

		/// <summary>
		/// Used for costs where any one listed currency pays. A cost with RequiresAll always gives
		/// false here and must go through CheckIfUserCanAffordAll. Example: with currency 2 costing
		/// 5 and a balance of 3, the result is false.
		/// </summary>
		public bool CheckIfUserCanAfford(ICurrencyCost cost, int currencyId)
		{
			if (cost.RequiresAll)
			{
				return false;
			}
			
			if (cost.ContainsCurrency(currencyId) == false)
			{
				return false;
			}
			
			ICurrencyAmount userAmount = GetUserCurrency(currencyId);
			ICurrencyAmount costAmount = cost.GetCurrencyAmount(currencyId);
			return userAmount.CanSpend(costAmount);
		}
		
		/// <summary>
		/// Used only for costs with RequiresAll. It returns false at the first currency the user
		/// can't cover, and true for an empty amount list.
		/// </summary>
		public bool CheckIfUserCanAffordAll(ICurrencyCost cost)
		{
			if (cost.RequiresAll == false)
			{
				return false;
			}
			
			ICurrencyAmount[] currencyAmounts = cost.CurrencyAmounts;
			for (int i = 0; i < currencyAmounts.Length; ++i)
			{
				int currencyId = currencyAmounts[i].CurrencyId;
				ICurrencyAmount userAmount = GetUserCurrency(currencyId);
				if (userAmount.CanSpend(currencyAmounts[i]) == false)
				{
					return false;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Once the check passes, the event is raised with this one id whatever the inner spend
		/// returns.
		/// </summary>
		public bool SpendCurrency(ICurrencyCost cost, int currencyId)
		{
			//make sure the user can afford the cost
			if (CheckIfUserCanAfford(cost, currencyId) == false)
			{
				return false;
			}
			
			ICurrencyAmount amount = cost.GetCurrencyAmount(currencyId);
			bool result = _userCurrencyMap.SpendCurrency(amount);
			OnUserCurrencyChanged.Invoke(new HashSet<int>() { currencyId });
			return result;
		}
		
		public bool SpendAllCurrency(ICurrencyCost cost)
		{
			//If the remote code has not checked if the user has the currency, we will check it
			if (CheckIfUserCanAffordAll(cost) == false)
			{
				return false;
			}
			
			// Every amount was checked above, so the inner spend results are not read and true is
			// returned. The HashSet lists an id only once even if the cost repeats it.
			HashSet<int> currencyIds = new HashSet<int>();
			
			ICurrencyAmount[] currencyAmounts = cost.CurrencyAmounts;
			for (int j = 0; j < currencyAmounts.Length; j++)
			{
				ICurrencyAmount currentAmount = currencyAmounts[j];
				_userCurrencyMap.SpendCurrency(currentAmount);
				currencyIds.Add(currentAmount.CurrencyId);
			}

			OnUserCurrencyChanged.Invoke(currencyIds);
			
			return true;
		}
		
		/// <summary>
		/// Applies every amount even after one fails, and returns false if any failed. The event
		/// lists every id attempted, failed or not.
		/// </summary>
		public bool GainCurrency(ICurrencyReward currencyReward)
		{
			ICurrencyAmount[] currencyAmounts = currencyReward.CurrencyAmounts;
			bool result = true;
			HashSet<int> currencyIds = new HashSet<int>();
			for (int j = 0; j < currencyAmounts.Length; j++)
			{
				ICurrencyAmount currentAmount = currencyAmounts[j];
				bool goodResult = GainCurrencyInternal(currentAmount);
				if (goodResult == false)
				{
					result = false;
				}
				currencyIds.Add(currentAmount.CurrencyId);
			}
			OnUserCurrencyChanged.Invoke(currencyIds);
			return result;
		}

		public bool GainCurrency(ICurrencyAmount currencyAmount)
		{
			bool result = GainCurrencyInternal(currencyAmount);
			OnUserCurrencyChanged.Invoke(new HashSet<int>() { currencyAmount.CurrencyId });
			return result;
		}
		
		public IEnumerable<ICurrency> GetAvailableCurrencies()
		{
			return _currencyMap.CurrencyEnumerable;
		}
		
		public ICurrency GetCurrency(int currencyId)
		{
			return _currencyMap.GetCurrency(currencyId);
		}
		
		public ICurrencyAmount GetUserCurrency(int currencyId)
		{
			return _userCurrencyMap.GetUserCurrency(currencyId);
		}

		public ReadOnlyCollection<ICurrencyAmount> GetUserCurrencyList()
		{
			return _userCurrencyMap.GetUserCurrencyList();
		}
		
		private bool GainCurrencyInternal(ICurrencyAmount currencyAmount)
		{
			bool result = _userCurrencyMap.GainCurrency(currencyAmount);
			return result;
		}

		/// <summary>
		/// Puts the currency table in the System cache and the balances in the User cache. Both
		/// properties are marked optional.
		/// </summary>
		public void InitGameContextModel(IGameContextController gcController)
		{
			_currencyMap = new CurrencyMap();
			_currencyMap.PropertyName = CurrencyMap.kCurrencyListPropertyName; 
			_currencyMap.Optional = true;
			_currencyMap.InitGameContextModel(gcController);
			_currencyMap.CacheType = Core.GameContext.CacheDataType.System;
			
			_userCurrencyMap = new UserCurrencyMap();
			_userCurrencyMap.PropertyName = UserCurrencyMap.kUserCurrencyListPropertyName; 
			_userCurrencyMap.Optional = true;
			_userCurrencyMap.InitGameContextModel(gcController);
			_userCurrencyMap.CacheType = Core.GameContext.CacheDataType.User;
		}
	}
}
