/*
 * Notifications about a wall tile being swapped, with old and new block, and about wall
 * decorations being added or removed.
 */
namespace Belsavel.CellBoard
{
    public interface IWallListener
    {
        void WallTileSwitched(WallBlock oldBlock, WallBlock newBlock);
        void WallDecoAdded(IEditableGridItem deco);
        void WallDecoRemoved(IEditableGridItem deco);
    }
}
