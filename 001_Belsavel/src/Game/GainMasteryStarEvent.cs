/*
 * Event carrying the change in mastery stars, fixed at construction.
 */
namespace Belsavel.Game
{
	public class GainMasteryStarEvent
	{
		public GainMasteryStarEvent(int delta)
		{
            Delta = delta;
		}

        public int Delta { get; private set; }
	}
}
