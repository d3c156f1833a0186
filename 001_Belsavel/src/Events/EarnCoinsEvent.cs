/*
 * Event carrying the amount of coins earned, fixed at construction.
 */
namespace Belsavel.Events
{
	internal class EarnCoinsEvent
	{
		public float CoinsEarned
		{
			get;
			private set;
		}
		
		public EarnCoinsEvent (float delta)
		{
			this.CoinsEarned = delta;
		}
	}
}
