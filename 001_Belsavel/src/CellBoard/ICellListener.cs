/*
 * Listener that is told before and after a cell moves, with both transforms, and is asked to
 * store, remove, sell or add cells; most of these calls return a bool.
 */
using Belsavel.Core;

namespace Belsavel.CellBoard
{
    public interface ICellListener
    {
        void CellWillMoveToPosition(Cell cell, TransformData fromTransform, TransformData toTransform);
        void CellDidMoveToPosition(Cell cell, TransformData fromTransform, TransformData toTransform);

        bool StoreCell(Cell cell);
        void RemoveCell(Cell cell);
        bool SellCell(Cell cell);
        bool AddCell(Cell cell);
        bool SellCellFromStorage(Cell cell);
    }
}
