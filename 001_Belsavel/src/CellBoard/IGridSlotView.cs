using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Slots are addressed by x and y grid coordinates rather than by IGridSlot instances.
    /// </summary>
    public interface IGridSlotView
    {
        /// <summary>
        /// Determines if the collection is completely empty or not
        /// </summary>
        bool IsEmpty();

        /// <summary>
        /// Marks the specified slot as valid or invalid
        /// </summary>
        void SetValid(bool valid, int x, int y);
        
        /// <summary>
        /// Highlights the specified slot with the given color
        /// </summary>
        void HighlightSlot(Color color, int x, int y);

        /// <summary>
        /// Removes any slot highlighting
        /// </summary>
        void UnhighlightSlot(int x, int y);

        /// <summary>
        /// Position in 3d space for the transform of the slot at the given coords
        /// </summary>
        Vector3 SlotTransformPosition(int x, int y);

        /// <summary>
        /// Sets the dimensions to show to the player
        /// </summary>
        void SetDimension(int dimX, int dimY);

        /// <summary>
        /// Clears the slot transforms
        /// </summary>
        void ClearSlots();
    }
}
