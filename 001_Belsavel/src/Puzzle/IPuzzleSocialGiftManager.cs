/*
 * Handles a redeemed social gift at an int time and returns a bool.
 */
namespace Belsavel.Puzzle
{
    public interface IPuzzleSocialGiftManager
    {
        bool HandleGiftRedeemed(int time);
    }

}
