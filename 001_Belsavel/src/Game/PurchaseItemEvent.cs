/*
 * Event carrying a purchased item's id; the empty constructor leaves it 0 until it is set.
 */
using Belsavel.Core;

namespace Belsavel.Game
{
	public class PurchaseItemEvent : IItemMatchable
	{
		public PurchaseItemEvent()
		{
		}

		public PurchaseItemEvent(int itemId)
		{
		    ItemId = itemId;
		}

        #region IItemMatchable implementation
        public int ItemId{ get; set; }
        #endregion
    }
}
