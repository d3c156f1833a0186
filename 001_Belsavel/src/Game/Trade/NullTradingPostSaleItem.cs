namespace Belsavel.Game.Trade
{
	public class NullTradingPostSaleItem : ITradingPostSaleItem
	{
		public NullTradingPostSaleItem()
		{
		}
		
		/// <summary>
		/// A new placeholder instance is returned on every read.
		/// </summary>
		public ISaleItem SaleItem { get { return new NullSaleItem(); } }

        public string SellerName { get { return string.Empty; } }

        public string SellerFbuid { get { return string.Empty; } }

        public string SellerAvatar { get { return string.Empty; } }

        /// <summary>
        /// -1 marks that there is no trading post slot.
        /// </summary>
        public int TradingPostSlotIndex { get { return -1; } }
	}
}
