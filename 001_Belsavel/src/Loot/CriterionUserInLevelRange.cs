using Belsavel.Core;

namespace Belsavel.Loot
{
    /// <summary>
    /// Met while the user's level is within the entity's level range; a bound of zero or less is
    /// no bound.
    /// </summary>
    public class CriterionUserInLevelRange<T> : ICriterion<T> where T : ILevelRangeInfo
    {
        public bool IsCriterionMet(T entity)
        {
            int level = UserInfo.Instance.Level;
            if (entity.MinLevel > 0 && level < entity.MinLevel)
            {
                return false;
            }
            return entity.MaxLevel <= 0 || level <= entity.MaxLevel;
        }
    }
}
