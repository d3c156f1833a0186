/*
 * A plain data holder tying an amount and icon path to a currency cost and type.
 */
using Belsavel.Currency;

namespace Belsavel.Game {

	public class ItemCurrencyInfo {		
		public int amount;
		public string imagePath;
		public ICurrencyCost currencyCost;
		public CurrencyType currencyType;
	}
}
