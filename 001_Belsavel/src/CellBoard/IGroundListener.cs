/*
 * Receiver interface with two notifications, each carrying the affected GroundBlock.
 */
namespace Belsavel.CellBoard
{
    public interface IGroundListener
    {
        void StoredGroundBlock(GroundBlock block);
        void GroundTileSwitched(GroundBlock block);
    }
}
