/*
 * Implements the slot view interface with no visuals: drawing calls do nothing, positions are the
 * origin, and it always reports itself empty.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard
{
    public class NullGridSlotView : IGridSlotView
    {
        public NullGridSlotView()
        {
        }

        public bool IsEmpty()
        {
            // Reporting empty matches the fact that it never stores slots.
            return true;
        }

        public void SetValid(bool valid, int x, int y)
        {
        }

        public void HighlightSlot(Color color, int x, int y)
        {
        }

        public void UnhighlightSlot(int x, int y)
        {
        }

        public Vector3 SlotTransformPosition(int x, int y)
        {
            return default(Vector3);
        }

        public void SetDimension(int dimX, int dimY)
        {
        }

        public void ClearSlots()
        {
        }
    }
}
