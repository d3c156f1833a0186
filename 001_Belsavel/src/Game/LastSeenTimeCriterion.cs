using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// Met once at least the interval (seconds) has passed since the entity was last seen.
    /// </summary>
    public class LastSeenTimeCriterion<T> : ICriterion<T> where T : ILastSeenTimeDatasource
    {
        private int _minSeenTimeInterval;

        public LastSeenTimeCriterion(int minSeenTimeInterval)
        {
            _minSeenTimeInterval = minSeenTimeInterval;
        }

        public bool IsCriterionMet(T entity)
        {
            return TimeUtils.Now - entity.LastSeenTime >= _minSeenTimeInterval;
        }
    }
}
