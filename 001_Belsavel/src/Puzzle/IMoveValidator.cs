/*
 * Checks whether a move over any number of slots is valid on a board.
 */
namespace Belsavel.Puzzle
{
    public interface IMoveValidator {
        bool IsValidMove(IPuzzleBoard board, params ITileSlot[] slots);
    }
}
