/*
 * Event carrying a count of completed orders, zero when built without one.
 */
namespace Belsavel.Events
{
	internal class CompleteOrderEvent
	{
		public float OrdersComplete
		{
			get;
			private set;
		}
		
		public CompleteOrderEvent() {}
		
		public CompleteOrderEvent(float delta)
		{
			this.OrdersComplete = delta;
		}
	}
}
