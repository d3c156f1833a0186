/*
 * A criterion that is met when the entity reports at least one of the given quest ids as active.
 * It stops at the first match, and an empty id list is never met.
 */
using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// Met while one of the quests is active.
    /// </summary>
    public class ActiveQuestIdsCriterion<T> : ICriterion<T> where T : IQuestActiveDatasource
    {
        private int[] _questIds;

        public ActiveQuestIdsCriterion(int[] questIds)
        {
            _questIds = questIds;
        }

        public bool IsCriterionMet(T entity)
        {
            foreach (int questId in _questIds)
            {
                if (entity.IsActiveQuest(questId))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
