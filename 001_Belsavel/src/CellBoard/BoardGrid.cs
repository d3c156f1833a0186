using System;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// The grid of the board's land. Its view is drawn on the grid layer, which the cameras show
    /// only while roads or containers are edited.
    /// </summary>
    public class BoardGrid : Grid
    {
        public const string kGridLayerName = "Grid";

        /// <summary>
        /// Raised before the slots are dropped, so holders of slots can let them go.
        /// </summary>
        public event Action OnWillDestroyGrid = delegate {};

        public BoardGrid() : base("BoardGrid")
        {
        }

        protected override void WillDestroySlots()
        {
            OnWillDestroyGrid();
        }
    }
}
