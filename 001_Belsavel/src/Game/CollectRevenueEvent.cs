/*
 * Empty event type for collecting revenue; it carries no data.
 */
namespace Belsavel.Game
{
	public class CollectRevenueEvent
	{
		public CollectRevenueEvent()
		{
		}
	}
}
