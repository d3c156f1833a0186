/*
 * Grid footprint of an object: its position, its size in slots and its rotation.
 */
using Belsavel.Core;

namespace Belsavel.CellBoard
{
    public interface IGridObject
    {
        IntVector2 GridPosition { get; }
        IntVector2 Size { get; }
        int GridRotation { get; }
    }
}
