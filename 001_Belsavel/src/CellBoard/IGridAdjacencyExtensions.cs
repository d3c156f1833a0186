using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.CellBoard
{
    public static class IGridAdjacencyExtensions
    {
        public static List<IGridSlot> GetSlotsAdjacentToObject(this IGrid grid, IGridObject gridObject)
        {
            return grid.GetSlotsAdjacentToObject(gridObject, 0);
        }
        
        public static List<IGridSlot> GetSlotsAdjacentToObject(this IGrid grid, IGridObject gridObject, int layerOffset)
        {
            return grid.GetSlotsAdjacentToObject(gridObject, layerOffset, false);
        }

        // This walks along slots that are around the object, starting on the lower left slot, with increasing X's
        public static List<IGridSlot> GetSlotsAdjacentToObject(this IGrid grid, IGridObject gridObject, int layerOffset, bool includeCorners)
        {
            var adjacentSlots = new List<IGridSlot>();

            int totalSlotsAdjacentX;
            int totalSlotsAdjacentY;
            int startIndex;
            int endXIndex;
            int endYIndex;

            int x;
            int y;
            int dim = 1;
            // A layerOffset of n skips n rings and takes the ring n+1 cells out from the
            // footprint.
            totalSlotsAdjacentY = gridObject.Size.y + 2 * (layerOffset + 1); // expand by offset + 1
            totalSlotsAdjacentX = gridObject.Size.x + 2 * (layerOffset + 1); // expand by offset + 1
            startIndex = includeCorners ? 0 : dim;
            endXIndex = includeCorners ? totalSlotsAdjacentX - 1 : totalSlotsAdjacentX - 2;
            endYIndex = includeCorners ? totalSlotsAdjacentY - 1 : totalSlotsAdjacentY - 2;

            // Go forwards along the bottom index [row]
            for (x = startIndex, y = 0; x <= endXIndex; x++)
                grid.AddSlotRelativeToObject(gridObject, x, y, layerOffset, adjacentSlots);

            // Go forwards along the last index [col]
            for (x = totalSlotsAdjacentX - 1, y = 1; y <= endYIndex; y++) 
                grid.AddSlotRelativeToObject(gridObject, x, y, layerOffset, adjacentSlots);

            // Go backwards along the top index [row]
            for (x = totalSlotsAdjacentX - dim - 1, y = totalSlotsAdjacentY - 1; x >= startIndex; x--) 
                grid.AddSlotRelativeToObject(gridObject, x, y, layerOffset, adjacentSlots);

            // Go backwards along the first index [col]
            for (x = 0, y = totalSlotsAdjacentY - dim - 1; y >= dim; y--) 
                grid.AddSlotRelativeToObject(gridObject, x, y, layerOffset, adjacentSlots);

            return adjacentSlots;
        }

        // add a slot relative to the object in grid (expanded starring at 0, 0)
        private static void AddSlotRelativeToObject(this IGrid grid, IGridObject gridObject, int x, int y, int layerOffset, List<IGridSlot> slotList)
        {
            // Scan coordinates start at the ring's lower-left cell, which is (layerOffset+1) cells
            // down and left of GridPosition.
            IntVector2 startScanPosition = gridObject.GridPosition + (IntVector2.One * -1) * (layerOffset + 1);
            IntVector2 slotPosition = startScanPosition + x * IntVector2.Right + y*IntVector2.Up;
            var slot = grid.GetSlotAtPosition(slotPosition);
            // Cells off the grid return null and are dropped, so fewer slots come back near the
            // edges.
            slotList.AddIfNotNull(slot);
        }
    }
}
