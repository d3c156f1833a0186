namespace Belsavel.CellBoard
{
    /// <summary>
    /// Contains methods called when we parent and de-parent decorations
    /// to a wall
    /// </summary>
    public interface IWallDecoration
    {
        /// <summary>
        /// Gets called when a decoration has become a child of a WallBlock
        /// </summary>
        void OnParentDecoration(WallBlock wall);

        /// <summary>
        /// Gets called right before we de-parent a decoration from a WallBlock
        /// </summary>
        void OnDeparentDecoration(WallBlock oldWall);
    }
}
