/*
 * Offers the legacy Cash and Favor interface on top of the shared ICurrencyManager, mapping each
 * type to a currency id held in SharedConstants. Int costs become single-currency GameCurrencyCost
 * objects built with true as the third argument, then go through CheckIfUserCanAffordAll and
 * SpendAllCurrency. The constructor subscribes to the flexible manager's change event and turns
 * changed ids back into legacy types. Dispose looks up the current manager again, so it detaches
 * only if that is still the manager it subscribed to.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.AppConstants;

namespace Belsavel.Currency
{
	public class LegacyToFlexibleCurrencyManager : IDisposable, ILegacyCurrencyManager
	{
		private S8Event<CurrencyType > _onUserCurrencyChanged = new S8Event<CurrencyType>();
		public S8Event<CurrencyType > OnUserCurrencyChanged
		{
			get { return _onUserCurrencyChanged; }
			set { _onUserCurrencyChanged = value; }
		}
		
		public LegacyToFlexibleCurrencyManager()
		{
			CurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged += HandleOnUserCurrencyChanged;
		}

		/// <summary>
		/// One change set can raise the legacy event twice, once for Cash and once for Favor. Any
		/// other id is ignored.
		/// </summary>
		private void HandleOnUserCurrencyChanged (HashSet<int> currencyIds)
		{
			if (currencyIds.Contains(SharedConstants.Instance.CashCurrencyId))
			{
				OnUserCurrencyChanged.Invoke(CurrencyType.Cash);
			}
			
			if (currencyIds.Contains(SharedConstants.Instance.FavorCurrencyId))
			{
				OnUserCurrencyChanged.Invoke(CurrencyType.Favor);
			}
		}
		
		public bool CheckIfUserCanAfford(int cost, CurrencyType currencyType)
		{
			GameCurrencyCost currencyCost = new GameCurrencyCost(CurrencyIdForCurrencyType(currencyType), cost, true);
			return CurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAffordAll(currencyCost);
		}
		
		public int CurrencyMissing(int cost, CurrencyType currencyType)
		{
			ICurrencyAmount userAmount = CurrencyManagerFactory.GetCurrencyManager().GetUserCurrency(CurrencyIdForCurrencyType(currencyType));
			// The balance is cast to int because the legacy interface works in ints.
			return cost - (int)userAmount.Amount;
		}
		
		public bool SpendCurrency(int cost, CurrencyType currencyType)
		{
			GameCurrencyCost currencyCost = new GameCurrencyCost(CurrencyIdForCurrencyType(currencyType), cost, true);
			return CurrencyManagerFactory.GetCurrencyManager().SpendAllCurrency(currencyCost);
		}

		public void AddCurrency(int value, CurrencyType currencyType)
		{
			GameCurrencyAmount currencyAmount = new GameCurrencyAmount(CurrencyIdForCurrencyType(currencyType), value);
			CurrencyManagerFactory.GetCurrencyManager().GainCurrency(currencyAmount);
		}
		
		public int CurrencyAmount(CurrencyType currencyType)
		{
			// Types other than Cash and Favor read from a NullCurrencyAmount.
			ICurrencyAmount amount = new NullCurrencyAmount();
			switch (currencyType)
			{
			case CurrencyType.Cash:
				amount = CurrencyManagerFactory.GetCurrencyManager().GetUserCurrency(SharedConstants.Instance.CashCurrencyId);
				break;
			case CurrencyType.Favor:
				amount = CurrencyManagerFactory.GetCurrencyManager().GetUserCurrency(SharedConstants.Instance.FavorCurrencyId);
				break;
			default:
				break;
			}

			return (int)amount.Amount;
		}	
		
		public string FormatCurrencyString(int amount)
		{
			if (amount <= 0)
			{
				return SharedStrings.NoCost;
			}
			
			return amount.ToString("n0");
		}

		public void Dispose()
		{
			CurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged -= HandleOnUserCurrencyChanged;
		}
		
		/// <summary>
		/// Types other than Cash and Favor map to id 0.
		/// </summary>
		private int CurrencyIdForCurrencyType(CurrencyType currencyType)
		{
			switch (currencyType)
			{
			case CurrencyType.Cash:
				return SharedConstants.Instance.CashCurrencyId;
			case CurrencyType.Favor:
				return SharedConstants.Instance.FavorCurrencyId;
			default:
				return 0;
			}
		}
	}
}
