/*
 * Tests whether two grid objects touch along an edge, treating their positions and rotated sizes
 * as half-open rectangles.
 */
using Belsavel.Core;

namespace Belsavel.CellBoard
{
    public static class IGridObjectExtensions
    {
        public static bool IsAdjacentToGridObject(this IGridObject gridObject, IGridObject otherGridObject)
        {
            if (otherGridObject == null) return false;
            int minX = gridObject.GridPosition.x;
            int minY = gridObject.GridPosition.y;
            int maxX = minX + gridObject.Size.x;
            int maxY = minY + gridObject.Size.y;

            int otherMinX = otherGridObject.GridPosition.x;
            int otherMinY = otherGridObject.GridPosition.y;
            int otherMaxX = otherMinX + otherGridObject.Size.x;
            int otherMaxY = otherMinY + otherGridObject.Size.y;

            // Overlap is strict, so rectangles that meet only at a corner are not adjacent.
            bool xOverlap = ((otherMaxX > minX && otherMinX < maxX));
            bool yOverlap = ((otherMaxY > minY && otherMinY < maxY));

            bool isMinXAdjacent = (minX == otherMaxX) && yOverlap;
            bool isMaxXAdjacent = (maxX == otherMinX) && yOverlap;

            bool isMinYAdjacent = (minY == otherMaxY) && xOverlap;
            bool isMaxYAdjacent = (maxY == otherMinY) && xOverlap;

            // Example: A at (0,0) with size (2,2) ends at x 2, and B at (2,1) with size (1,3)
            // starts at x 2; their y ranges overlap, so the result is true. Overlapping rectangles
            // that share no edge line give false.
            return isMinXAdjacent || isMinYAdjacent || isMaxXAdjacent || isMaxYAdjacent;
        }
    }
}
