namespace Belsavel.Core.ChangeEvents
{
		public class BuyAllItemsChangeEventSource
	{
		/// <summary>
		/// These are static fields, not constants, so they can be reassigned at runtime.
		/// </summary>
		public static int UPGRADE   = 1;
		public static int CRAFTING = 2;
		// A constant, so it can stand as a parameter default: no source given.
		public const int UNKNOWN = 0;
	}
}
