/*
 * Slot grid contract. The grid is set up from a bounding rect plus a list of valid rects and can
 * grow by further rects. It tracks objects as they are placed or removed, so their positions and
 * occupied slots can be queried. SlotSize gives the size of one slot.
 */
using Belsavel.Core;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.CellBoard
{
    public interface IGrid
    {
        float SlotSize { get; }

        void SetParent(Transform parent);
        void SetupWithBoundingRects(IntRect boundingRect, List<IntRect> validRects);
        void ExpandWithBoundingRect(IntRect rect);

        void ObjectPlacedOnGrid(IGridObject gridObject);
        void ObjectRemovedFromGrid(IGridObject gridObject);

        Vector3 GetObjectPositionInGrid(IGridObject gridObject);
        List<IGridSlot> GetSlotsOccupiedByObject(IGridObject gridObject);
        IGridSlot GetSlotAtPosition(IntVector2 position);
    }
}
