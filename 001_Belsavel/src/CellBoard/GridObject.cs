/*
 * Holds an object's grid position, rotation and size; the size getter swaps x and y unless the
 * rotation is a multiple of 180.
 */
using Belsavel.Core;

namespace Belsavel.CellBoard
{
    public class GridObject : IGridObject
    {
        private IntVector2 _size;
        public GridObject(IntVector2 gridPosition, int gridRotation, IntVector2 size)
        {
            GridPosition = gridPosition;
            GridRotation = gridRotation;
            Size = size;
        }

        public IntVector2 GridPosition { get; private set; }
        public int GridRotation { get; set; }
        public IntVector2 Size
        {
            // A stored size of (2, 3) at rotation 90 reads as (3, 2).
            get { return GridRotation % 180 == 0 ? _size : IntVector2.Of(_size.y, _size.x); }
            private set { _size = value; }
        }
    }
}
