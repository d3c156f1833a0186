/*
 * Holds one shared ICurrencyManager. Until SetCurrencyManager is called, or after it is given
 * null, GetCurrencyManager creates and keeps a NullCurrencyManager.
 */
namespace Belsavel.Currency
{
	public static class CurrencyManagerFactory
	{
		private static ICurrencyManager _manager;
		
		public static ICurrencyManager GetCurrencyManager()
		{
			if (_manager == null)
			{
				_manager = new NullCurrencyManager();
			}
			
			return _manager;
		}
		
		public static void SetCurrencyManager(ICurrencyManager manager)
		{
			_manager = manager;
		}
	}
}
