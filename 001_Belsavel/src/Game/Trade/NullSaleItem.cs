/*
 * Stands in for a missing sale item: every text field is empty, item id, times and slot are 0,
 * quantity and price are 1, Flag is 3, and it reports itself as sold and discarded but not
 * advertised. The setters do nothing, so these values never change. SaleItemList returns one
 * whenever no item occupies a requested slot.
 */
namespace Belsavel.Game.Trade
{
	public class NullSaleItem : ISaleItem
	{
		public NullSaleItem()
		{
		}
		
		public string ProfileId { get { return string.Empty; } }

        public string BuyerId { get { return string.Empty; } }

        public string BuyerName { get { return string.Empty; } }

        public string BuyerFbuid { get { return string.Empty; } }

        public string BuyerAvatar { get { return string.Empty; } }

        public int ItemId { get { return 0; } }

        public int ItemQuantity { get { return 1; } }

        public int Price { get { return 1; } }

        public long StartTime { get { return 0; } }

        public long ScheduledSoldTime { get { return 0; } }

        public int SlotIndex { get { return 0; } }

        public int Flag { get { return 3; } }

        public string Digest { get { return string.Empty; } }
		
		public string Thumbnail { get { return string.Empty; } }

        public bool IsAdvertised { get { return false; } }

        public bool IsDiscarded { get { return true; } }

        public bool IsSold { get { return true; } }
		
		public void SetAdvertised(){}

        public void SetDiscarded(){}

        public void SetSold(){}
	}
}
