/*
 * Event carrying an expansion id, matchable through its ItemId property.
 */
using Belsavel.Core;

namespace Belsavel.Events
{
	internal class ExpandHaveEvent : IItemMatchable
	{
		public ExpandHaveEvent() {}

		public ExpandHaveEvent(int expansionId)
		{
			this.ItemId = expansionId;
		}

		public int ItemId { get; set; }
	}
}
