/*
 * Event for a received gift: an item id and a quantity, one by default, fixed at construction.
 */
using Belsavel.Core;

namespace Belsavel.Events
{
	internal class GiftReceiveEvent : IItemMatchable
	{
		public GiftReceiveEvent() {}

		public GiftReceiveEvent(int itemId, int quantity = 1)
		{
			this.ItemId = itemId;
			this.Quantity = quantity;
		}

		public int ItemId { get; set; }
		public int Quantity { get; private set; }
	}
}
