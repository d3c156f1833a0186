/*
 * Holds one shared package converter and creates the default CurrencyPackageConverter on first
 * request. SetCurrencyPackageConverter replaces it, and setting null brings a fresh default on the
 * next get.
 */
using Belsavel.Items;
using Belsavel.UI;

namespace Belsavel.Currency
{
	public static class CurrencyPackageConverterFactory
	{
		private static ICurrencyPackageConverter _converter;
		
		public static ICurrencyPackageConverter GetCurrencyPackageConverter()
		{
			if (_converter == null)
			{
				_converter = new CurrencyPackageConverter();
			}
			
			return _converter;
		}
		
		public static void SetCurrencyPackageConverter(ICurrencyPackageConverter manager)
		{
			_converter = manager;
		}
	}
}
