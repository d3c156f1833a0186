/*
 * Static hook points for item income and legacy currency cost. They start as Null implementations
 * and other code can reassign them.
 */
using Belsavel.Core;

namespace Belsavel.Items
{
	public static class CellBoardItemHooks
	{
		public static HookList<ICellBoardItem, int> incomeHooks = new NullHookList<ICellBoardItem, int>();
		public static IHook<ICellBoardItem, int> legacyCurrencyCostHook = new NullHook<ICellBoardItem, int>();
	}
}
