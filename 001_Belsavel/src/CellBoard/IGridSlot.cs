using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Represents a single grid slot in a grid slot collection
    /// </summary>
    public interface IGridSlot
    {
        /// <summary>
        /// Whether the grid slot contains an object or not
        /// </summary>
        bool ContainsObject { get; }
        /// <summary>
        /// Determines if the grid slot is a valid position
        /// </summary>
        bool IsValid { get; }
        /// <summary>
        /// Position in 3d space for the slot's transform
        /// </summary>
        Vector3 TransformPosition { get; }
        /// <summary>
        /// The object in the slot
        /// </summary>
        IGridObject ObjectInSlot { get; set; }
        /// <summary>
        /// Implementations are expected to recolour the slot here; Unhighlight is the call that
        /// undoes it.
        /// </summary>
        void Highlight(Color color);
        void Unhighlight();
    }
}
