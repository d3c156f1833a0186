/*
 * Answers, per item id, whether it is required, still required, and how many remain.
 */
namespace Belsavel.Game
{
    public interface IRequiredItemsTracker
    {
        bool IsRequired(int itemId);
        bool HasRemainingRequirements(int itemId);
        int GetRemainingRequiredCount(int itemId);
    }
}
