/*
 * Event carrying an expansion id, exposed as ItemId for item matching.
 */
using Belsavel.Core;

namespace Belsavel.Events
{
	public class ExpandBlockEvent : IItemMatchable
	{
		public ExpandBlockEvent() {}

		public ExpandBlockEvent(int expansionId)
		{
			this.ItemId = expansionId;
		}

		public int ItemId {	get; set; }
	}
}
