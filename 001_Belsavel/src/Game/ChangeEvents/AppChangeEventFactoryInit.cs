using Belsavel.Core.ChangeEvents;

namespace Belsavel.Game.ChangeEvents
{
	/// <summary>
	/// Registers the game's own change event wrappers beside the shared ones, so completed orders
	/// and citizen taps reach the loot conditions through their wrappers.
	/// </summary>
	public static class AppChangeEventFactoryInit
	{
		public static void Init()
		{
			ChangeEventFactory.RegisterChangeEventWrapper(typeof(OrderManagerCompleteOrderChangeEventMessage), typeof(Belsavel.Game.OrderManagerCompleteOrderChangeEvent));
			ChangeEventFactory.RegisterChangeEventWrapper(typeof(RegularCitizenChangeEventMessage), typeof(Belsavel.Game.RegularCitizenChangeEvent));
		}
	}
}
