/*
 * Hands out the default gain hook for a currency id through an installed hook factory. With none
 * installed, each call returns a new NullHook. The factory is read on every call, so setting it
 * later takes effect at once.
 */
using Belsavel.Core;

namespace Belsavel.Currency
{
	public static class DefaultCurrencyAmountGainHookFactory
	{
		private static IDefaultCurrencyAmountGainHookFactory _gainHookFactory;
		
		public static IHook<ICurrencyAmount, long> GetDefaultGainHook(int currencyId)
		{
			if (_gainHookFactory == null)
			{
				return new NullHook<ICurrencyAmount, long>();
			}
			
			return _gainHookFactory.GetDefaultGainHook(currencyId);
		}
		
		public static void SetDefaultGainHookFactory(IDefaultCurrencyAmountGainHookFactory gainHookFactory)
		{
			_gainHookFactory = gainHookFactory;
		}
	}
}
