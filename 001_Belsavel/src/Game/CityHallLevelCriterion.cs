using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// Met while the city hall level is within the range; a bound of zero or less is no bound.
    /// </summary>
    public class CityHallLevelCriterion<T> : ICriterion<T> where T : ICityHallLevelDatasource
    {
        private int _minLevel;
        private int _maxLevel;

        public CityHallLevelCriterion(int minLevel, int maxLevel)
        {
            _minLevel = minLevel;
            _maxLevel = maxLevel;
        }

        public bool IsCriterionMet(T entity)
        {
            int level = entity.CityHallLevel;
            if (_minLevel > 0 && level < _minLevel)
            {
                return false;
            }
            return _maxLevel <= 0 || level <= _maxLevel;
        }
    }
}
