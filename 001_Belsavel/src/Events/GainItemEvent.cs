using Belsavel.Core;

namespace Belsavel.Events
{
	/// <summary>
	/// The parameterless constructor leaves Quantity at 0, not the 1 the other constructor defaults
	/// to.
	/// </summary>
	public class GainItemEvent : IItemMatchable
	{
		public GainItemEvent() {}

		public GainItemEvent(int itemId, int quantity = 1)
		{
			this.ItemId = itemId;
			this.Quantity = quantity;
		}
		
		/// <summary>
		/// IItemMatchable
		/// </summary>
		/// <value>
		/// The identifier of the item sent.
		/// </value>
		public int ItemId { get; set; }
		public int Quantity { get; set; }
	}
}
