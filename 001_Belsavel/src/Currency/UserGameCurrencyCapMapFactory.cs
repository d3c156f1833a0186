/*
 * Gives out the shared cap map. Without one it falls back to a single NullUserGameCurrencyCapMap
 * that is created once and kept. SetCapMap replaces the map, and setting null returns the fallback
 * on the next get.
 */
namespace Belsavel.Currency
{
	public static class UserGameCurrencyCapMapFactory
	{
		private static IUserGameCurrencyCapMap _capMap;
		
		private static IUserGameCurrencyCapMap _defaultCapMap;
		
		
		public static IUserGameCurrencyCapMap GetCapMap()
		{
			if (_capMap == null)
			{
				_capMap = GetDefaultCapMap();
			}
			
			return _capMap;
		}
		
		private static IUserGameCurrencyCapMap GetDefaultCapMap()
		{
			if (_defaultCapMap == null)
			{
				_defaultCapMap = new NullUserGameCurrencyCapMap();
			}
			
			return _defaultCapMap;
		}
		
		public static void SetCapMap(IUserGameCurrencyCapMap capMap)
		{
			_capMap = capMap;
		}
	}
}
