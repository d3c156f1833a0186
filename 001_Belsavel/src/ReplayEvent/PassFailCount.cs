/*
 * A pass count and a fail count; being a struct, copies are independent.
 */
namespace Belsavel.ReplayEvent
{
	public struct PassFailCount {
		public int passCount;
		public int failCount;
	}
}
