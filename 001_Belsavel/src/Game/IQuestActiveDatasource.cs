/*
 * Answers whether the quest with the given id is currently active.
 */
namespace Belsavel.Game
{
    public interface IQuestActiveDatasource
    {
        bool IsActiveQuest(int questId);
    }
}
