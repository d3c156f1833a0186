/*
 * Event for a harvested global craft product, whose item id is exposed for item matching.
 */
using Belsavel.Core;

namespace Belsavel.Events
{
	internal class HarvestGlobalCraftProductEvent : IItemMatchable
	{
		public HarvestGlobalCraftProductEvent() {}

		public HarvestGlobalCraftProductEvent(int productItemId)
		{
			this.ItemId = productItemId;
		}

		public int ItemId { get; set; }
	}
}
