/*
 * Event for selling an item through social trading, carrying the item id and quantity.
 */
using Belsavel.Core;

namespace Belsavel.Game
{
	public class SocialTradingSellItemEvent : IItemMatchable
	{
		public SocialTradingSellItemEvent()
		{
		}

		public SocialTradingSellItemEvent(int itemId, int quantity)
		{
            ItemId = itemId;
            Quantity = quantity;
		}

        #region IItemMatchable implementation
        public int ItemId{ get; set; }
        #endregion

        /// <summary>
        /// Only the two-argument constructor can set Quantity; the empty constructor leaves it 0.
        /// </summary>
        public int Quantity { get; private set; }
	}
}
