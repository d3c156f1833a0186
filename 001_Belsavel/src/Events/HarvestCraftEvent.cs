using Belsavel.Core;

namespace Belsavel.Events
{
	/// <summary>
	/// Matching uses the craft id as ItemId; ItemId has no setter, so set CraftId instead.
	/// </summary>
	internal class HarvestCraftEvent : IItemMatchable
	{
		public HarvestCraftEvent() {}
		
		public HarvestCraftEvent(int craftId)
		{
			this.CraftId = craftId;
		}
		
		public int CraftId { get; set; }
		/// <summary>
		/// IItemMatchable
		/// </summary>
		/// <value>
		/// The CraftId equals the ItemId
		/// </value>
		public int ItemId
		{
			get { return this.CraftId; }
		}
	}
}
