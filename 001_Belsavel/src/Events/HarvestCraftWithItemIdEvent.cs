using Belsavel.Core;

namespace Belsavel.Events
{
	/// <summary>
	/// Unlike the craft-id event, this one carries the item id directly.
	/// </summary>
	internal class HarvestCraftWithItemIdEvent : IItemMatchable
	{
		public HarvestCraftWithItemIdEvent() {}
		
		public HarvestCraftWithItemIdEvent(int itemId)
		{
			this.ItemId = itemId;
		}
		
		/// <summary>
		/// IItemMatchable
		/// </summary>
		/// <value>
		/// The identifier of the item sent
		/// </value>
		public int ItemId { get; set; }
	}
}
