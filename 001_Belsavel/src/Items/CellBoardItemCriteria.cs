/*
 * Holds one shared, initially empty criteria set that other code fills for deciding whether a
 * cell-board item is unlocked.
 */
using Belsavel.Core;

namespace Belsavel.Items
{
	public static class CellBoardItemCriteria
	{
		public static Criteria<ICellBoardItem> isUnlockedCriteria = new Criteria<ICellBoardItem>();
	}
}
