/*
 * Suggests where to place a new item near a cell; null means no suggestion.
 */
using Belsavel.Core;

namespace Belsavel.CellBoard
{
    public interface IBoardPositionFinder
    {
        TransformData? GetRecommendedPointForNewItem(Cell cell, BoardManager boardManager);
    }
}
