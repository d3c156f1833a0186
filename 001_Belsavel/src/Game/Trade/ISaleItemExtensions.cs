/*
 * Joins quantity and price with a semicolon: quantity 5 and price 20 give "5;20".
 */
namespace Belsavel.Game.Trade
{
	public static class ISaleItemExtensions
	{
		public static string QuantityToPrice(this ISaleItem saleItem)
		{
			int qty = saleItem.ItemQuantity;
		    return qty.ToString() + ";" + saleItem.Price.ToString();
		}
	}
}
