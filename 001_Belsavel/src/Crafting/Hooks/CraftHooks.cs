/*
 * Static hook lists that let other code adjust craft maturity and fertilize cost. Both start as
 * NullHookList instances and can be replaced. FertilizeCostInfo carries the base cost and
 * remaining time to the cost hooks.
 */
using Belsavel.Core;

namespace Belsavel.Crafting.Hooks
{
	public struct FertilizeCostInfo
	{
		public int fertilizeCost;
		public long timeRemaining;

		public FertilizeCostInfo(int fertilizeCost, long timeRemaining)
		{
			this.fertilizeCost = fertilizeCost;
			this.timeRemaining = timeRemaining;
		}
	}

	public static class CraftHooks
	{
		public static Core.HookList<CraftMessage, int> maturityHooks = new NullHookList<CraftMessage, int>();
		public static Core.HookList<FertilizeCostInfo, int> fertilizeCostHooks = new NullHookList<FertilizeCostInfo, int>();
	}
}
