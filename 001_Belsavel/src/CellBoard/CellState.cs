namespace Belsavel.CellBoard
{
    /// <summary>
    /// The state a new cell is made in, passed with its flags to the cell factory and kept in its
    /// cell flags. The bits sit apart from those of CellFlags.
    /// </summary>
    public static class CellState
    {
        /// <summary>
        /// Placed as it stands, as an item taken out of a container is.
        /// </summary>
        public const int Placed = 0;

        /// <summary>
        /// Picked up for the player to move before it is added.
        /// </summary>
        public const int EditMode = (1 << 2);

        /// <summary>
        /// Taken from the shop, so adding it buys it.
        /// </summary>
        public const int Store = (1 << 3);
    }
}
