using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.CellBoard
{
    // The logic interface that handles association with a specific view (IGridSlotView) and encapsulates the IGridSlots
    public interface IGrid
    {
        // Trasforms

        void SetParent(Transform parent);
        // API

        void SetupWithBoundingRects(IntRect boundingRect, List<IntRect> validRects);

        void ExpandWithBoundingRect(IntRect rect);

        void ObjectPlacedOnGrid(IGridObject gridObject);

        void ObjectRemovedFromGrid(IGridObject gridObject);

        Vector3 GetObjectPositionInGrid(IGridObject gridObject);

        List<IGridSlot> GetSlotsOccupiedByObject(IGridObject gridObject);

        IGridSlot GetSlotAtPosition(IntVector2 position);

        float SlotSize { get; }
    }

    // The Grid class provides a nice game level interface, while this is the distinguished extension
    // that handles placement "checks"
    public static class IGridExtensions
    {
        public static void SetupWithBoundingRect(this IGrid grid, IntRect rect)
        {
            var validRectList = new List<IntRect>();
            // The bounding rect is also the only valid rect, so the whole area can take objects.
            validRectList.AddIfNotNull(rect);
            grid.SetupWithBoundingRects(rect, validRectList);
        }

        public static bool IsObjectPlacementValid(this IGrid grid, IGridObject gridObject)
        {
            List<IGridSlot> slotsOccupyingGridObject = grid.GetSlotsOccupiedByObject(gridObject);

            // check that the number of slots match the size of the grid object and it's completely inside the valid grid.
            if(slotsOccupyingGridObject.Count != gridObject.Size.x * gridObject.Size.y)
                return false;

            // all slots have to be valid
            foreach(IGridSlot i in slotsOccupyingGridObject)
            {
                if(i.IsValid == false)
                    return false;

                // A slot the object already occupies does not block it, which lets an object be
                // re-checked where it already sits.
                if (i.ContainsObject && i.ObjectInSlot != gridObject)
                    return false;
            }

            return true;
        }
    }
}
