/*
 * Event for an order submitted on a cell, carrying an item id that is fixed at construction.
 */
using Belsavel.Core;

namespace Belsavel.Game
{
	public class SubmitOrderOnCellEvent : IItemMatchable
	{
        public SubmitOrderOnCellEvent(int itemId)
		{
            ItemId = itemId;
		}

        #region IItemMatchable implementation
        public int ItemId { get;  private set; }
        #endregion
    }
}
