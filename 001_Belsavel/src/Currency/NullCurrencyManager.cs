/*
 * Answers for the currency manager when no other is set. It holds no currencies, every check,
 * spend and gain reports false, and lookups return null-object currencies and empty lists. The
 * OnUserCurrencyChanged setter drops the value, and this class never raises the event, so
 * subscribers are never called.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Belsavel.Core;

namespace Belsavel.Currency
{
	public class NullCurrencyManager : ICurrencyManager
	{
		private S8Event<HashSet<int>> _onUserCurrencyChanged = new S8Event<HashSet<int>>();
		public S8Event<HashSet<int>> OnUserCurrencyChanged
		{
			get { return _onUserCurrencyChanged; }
			set { }
		}

		public IEnumerable<ICurrency > GetAvailableCurrencies()
		{
			return new List<ICurrency>();
		}

		public ICurrency GetCurrency(int currencyId)
		{
			return new NullCurrency();
		}

		public ICurrencyAmount GetUserCurrency(int currencyId)
		{
			// Unlike the other lookups, this returns the shared NullCurrencyAmount.Instance rather
			// than a new object.
			return NullCurrencyAmount.Instance;
		}
		
		public ReadOnlyCollection<ICurrencyAmount> GetUserCurrencyList()
		{
			return new List<ICurrencyAmount>().AsReadOnly();
		}

		public bool CheckIfUserCanAfford(ICurrencyCost cost, int currencyId)
		{
			return false;
		}

		public bool CheckIfUserCanAffordAll(ICurrencyCost cost)
		{
			return false;
		}

		public bool SpendCurrency(ICurrencyCost cost, int currencyId)
		{
			return false;
		}
		
		public bool SpendAllCurrency(ICurrencyCost cost)
		{
			return false;
		}
		
		public bool GainCurrency(ICurrencyReward currencyReward)
		{
			return false;
		}
		
		public bool GainCurrency(ICurrencyAmount currencyAmount)
		{
			return false;
		}
	}
}
