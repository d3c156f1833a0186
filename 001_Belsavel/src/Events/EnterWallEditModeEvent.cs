/*
 * Event naming the item to enter wall edit mode for, fixed at construction.
 */
namespace Belsavel.Events
{
	public class EnterWallEditModeEvent
	{
		public EnterWallEditModeEvent(int itemId)
		{
			this.ItemId = itemId;
		}
		
		public int ItemId
		{
			get;
			private set;
		}
	}
}
