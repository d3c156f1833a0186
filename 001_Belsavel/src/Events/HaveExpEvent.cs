/*
 * Event carrying an experience amount as a long, fixed at construction.
 */
namespace Belsavel.Events
{
	internal class HaveExpEvent
	{
		public long Exp
		{
			get;
			private set;
		}

		public HaveExpEvent (long exp)
		{
			this.Exp = exp;
		}
	}
}
