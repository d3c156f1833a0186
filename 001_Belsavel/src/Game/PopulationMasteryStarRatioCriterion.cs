using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// Met when population progress runs ahead of mastery star progress by at least the difference
    /// (a negative difference: when mastery stars run ahead by at least as much).
    /// </summary>
    public class PopulationMasteryStarRatioCriterion<T> : ICriterion<T> where T : IPopulationMasteryStarDatasource
    {
        private float _difference;

        public PopulationMasteryStarRatioCriterion(float difference)
        {
            _difference = difference;
        }

        public bool IsCriterionMet(T entity)
        {
            float difference = entity.PopulationProgress() - entity.MasteryStarProgress();
            return _difference >= 0f ? difference >= _difference : difference <= _difference;
        }
    }
}
