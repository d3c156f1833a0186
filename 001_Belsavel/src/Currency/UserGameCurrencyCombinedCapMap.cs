/*
 * Reports each cap as the sum of a data-fed base map and an optional calculated map set from
 * outside. Rewards raise only the base map. InitGameContextModel binds the base map to the user
 * cap list property in the User cache. The base map is created on first use, so a read before init
 * sees an empty map.
 */
using Belsavel.Core;

namespace Belsavel.Currency
{
	public class UserGameCurrencyCombinedCapMap : IGameContextModel, IUserGameCurrencyCapMap
	{
		private UserGameCurrencyCapMap _baseCapMap;
		private IUserGameCurrencyCapMap _calculatedCapMap;
		
		private UserGameCurrencyCapMap GetBaseCapMap()
		{
			if (_baseCapMap == null)
			{
				_baseCapMap = new UserGameCurrencyCapMap();
			}
			return _baseCapMap;
		}
		
		private IUserGameCurrencyCapMap GetCalculatedCapMap()
		{
			if (_calculatedCapMap == null)
			{
				//return null cap
				return NullUserGameCurrencyCapMap.Instance;
			}
			return _calculatedCapMap;
		}
		
		public long GetCurrencyCapAmount(int currencyId)
		{
			IUserGameCurrencyCapMap baseMap = GetBaseCapMap();
			IUserGameCurrencyCapMap calculatedMap = GetCalculatedCapMap();
			// Example: a base cap of 100 plus a calculated cap of 50 gives 150. With no calculated
			// map set, the second term comes from NullUserGameCurrencyCapMap.Instance.
			return baseMap.GetCurrencyCapAmount(currencyId) + calculatedMap.GetCurrencyCapAmount(currencyId);
		}
		
		public bool AddToCurrencyCapAmount(ICurrencyReward addReward)
		{
			//Only add to the base cap.
			IUserGameCurrencyCapMap baseMap = GetBaseCapMap();
			return baseMap.AddToCurrencyCapAmount(addReward);
		}
		
		public void SetCalculatedCapMap(IUserGameCurrencyCapMap calculatedCapMap)
		{
			_calculatedCapMap = calculatedCapMap;
		}


		public void InitGameContextModel(IGameContextController gcController)
		{
			//Setup Base Cap Map
			_baseCapMap = GetBaseCapMap();
			_baseCapMap.PropertyName = UserGameCurrencyCapMap.kUserCurrencyCapListPropertyName; 
			_baseCapMap.Optional = true;
			_baseCapMap.InitGameContextModel(gcController);
			_baseCapMap.CacheType = Core.GameContext.CacheDataType.User;
		}
	}
}
