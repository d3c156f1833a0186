/*
 * Holds one shared legacy manager, created as a LegacyCurrencyManager on first request.
 * SetCurrencyManager disposes the current manager before replacing it.
 */
namespace Belsavel.Currency
{
	public static class LegacyCurrencyManagerFactory
	{
		private static ILegacyCurrencyManager _manager;
		
		public static ILegacyCurrencyManager GetCurrencyManager()
		{
			if (_manager == null)
			{
				_manager = new LegacyCurrencyManager();
			}
			
			return _manager;
		}
		
		public static void SetCurrencyManager(ILegacyCurrencyManager manager)
		{
			if (_manager != null)
			{
				_manager.Dispose();
			}
			_manager = manager;
		}
	}
}
