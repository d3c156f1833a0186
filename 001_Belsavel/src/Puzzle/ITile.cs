/*
 * A tile that records the grid coordinates of its slot.
 */
namespace Belsavel.Puzzle
{
    public interface ITile
    {
        int SlotX { get; set; }
        int SlotY { get; set; }
    }
}
