/*
 * Implements the grid interface as a grid with no slots. Every change is ignored, positions and
 * slot size are zero, and lookups return an empty list or null.
 */
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard
{
    public class NullGrid : IGrid
    {
        public NullGrid()
        {
        }

        public void SetParent(Transform parent)
        {
        }

        public void SetupWithBoundingRects(IntRect boundingRect, List<IntRect> validRects)
        {
        }

        public void ExpandWithBoundingRect(IntRect rect)
        {
        }

        public void ObjectPlacedOnGrid(IGridObject gridObject)
        {
        }

        public void ObjectRemovedFromGrid(IGridObject gridObject)
        {
        }

        public Vector3 GetObjectPositionInGrid(IGridObject gridObject)
        {
            return default(Vector3);
        }

        public List<IGridSlot> GetSlotsOccupiedByObject(IGridObject gridObject)
        {
            // A fresh empty list makes IsObjectPlacementValid fail for any object with a non-zero
            // size, because the slot count cannot match that size.
            return new List<IGridSlot>();
        }

        public IGridSlot GetSlotAtPosition(IntVector2 position)
        {
            return null;
        }

        public float SlotSize
        {
            get { return 0; }
        }
    }
}
