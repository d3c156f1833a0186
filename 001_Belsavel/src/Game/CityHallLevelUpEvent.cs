/*
 * Empty event type for a city hall level-up; it carries no data.
 */
namespace Belsavel.Game
{
	public class CityHallLevelUpEvent
	{
		public CityHallLevelUpEvent()
		{
		}
	}
}
