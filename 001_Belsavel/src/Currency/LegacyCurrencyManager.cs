/*
 * Manages the two legacy currencies, Cash and Favor, as int fields on UserInfo.Instance. Every
 * change goes through SetCurrencyAmount, which writes the field and raises OnUserCurrencyChanged.
 * Other currency types read as 0 and their writes are dropped, yet the event still fires for them.
 */
using System;
using Belsavel.Core;

namespace Belsavel.Currency
{
	public class LegacyCurrencyManager : IDisposable, ILegacyCurrencyManager
	{
		private S8Event< CurrencyType > _onUserCurrencyChanged = new S8Event<CurrencyType>();
		public S8Event< CurrencyType > OnUserCurrencyChanged
		{
			get { return _onUserCurrencyChanged; }
			set { _onUserCurrencyChanged = value; }
		}
		
		public LegacyCurrencyManager()
		{
		}
		
		public bool CheckIfUserCanAfford(int cost, CurrencyType currencyType)
		{
			// A negative cost is never affordable. Example: a cost of 40 with 30 Cash leaves 10
			// missing, so the result is false.
			bool result = ( cost >= 0 ) && ( CurrencyMissing( cost, currencyType ) <= 0);
			return result;
		}
		
		/// <summary>
		/// A positive result is the shortfall, and zero or a negative result means the cost is
		/// covered.
		/// </summary>
		public int CurrencyMissing(int cost, CurrencyType currencyType)
		{
			return cost - CurrencyAmount(currencyType);
		}
		
		public bool SpendCurrency(int cost, CurrencyType currencyType)
		{
			if (CheckIfUserCanAfford(cost, currencyType) == false)
			{
				return false;
			}
			
			int newCurrAmount = CurrencyAmount(currencyType) - cost;
			SetCurrencyAmount(newCurrAmount, currencyType);
			return true;
		}

		public void AddCurrency(int value, CurrencyType currencyType)
		{
			int newCurrAmount = CurrencyAmount(currencyType) + value;
			// A negative value that would drop the balance below zero clamps to 0: 30 plus -50
			// stores 0.
			if (newCurrAmount < 0)
			{
				newCurrAmount = 0;
			}
			SetCurrencyAmount(newCurrAmount, currencyType);
		}
		
		public int CurrencyAmount(CurrencyType currencyType)
		{
			int result = 0;
			switch (currencyType)
			{
			case CurrencyType.Cash:
				result = UserInfo.Instance.Cash;
				break;
			case CurrencyType.Favor:
				result = UserInfo.Instance.FavorAmount;
				break;
			default:
				break;
			}
			return result;
		}	
		
		public string FormatCurrencyString(int amount)
		{
			// Zero and negative amounts show the NoCost string. Other amounts use group separators
			// and no decimals under the current culture, as 12345 gives 12,345 in English.
			if (amount <= 0)
			{
				return SharedStrings.NoCost;
			}
			
			return amount.ToString("n0");
		}

		public void Dispose()
		{
		}
		
		private void SetCurrencyAmount(int value, CurrencyType currencyType)
		{
			switch (currencyType)
			{
			case CurrencyType.Cash:
				UserInfo.Instance.Cash = value;
				break;
			case CurrencyType.Favor:
				UserInfo.Instance.FavorAmount = value;
				break;
			default:
				break;
			}

			OnUserCurrencyChanged.Invoke( currencyType );
		}
	}
}
