/*
 * Event for an item placed on or taken off the board, matchable by its item id.
 */
using Belsavel.Core;

namespace Belsavel.Events
{
	public class ItemAddedOrRemovedFromBoardEvent : IItemMatchable
	{
		public ItemAddedOrRemovedFromBoardEvent() {}

		public ItemAddedOrRemovedFromBoardEvent(int itemId)
		{
			this.ItemId = itemId;
		}
		
		public int ItemId { get; set; }
	}
}
