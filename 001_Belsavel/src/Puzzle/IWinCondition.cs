/*
 * A puzzle goal that can be completed, checked and reset.
 */
namespace Belsavel.Puzzle
{
    public interface IWinCondition
    {
        void CompleteGoal();
        bool ReachedGoal();

        void Reset();
    }
}
