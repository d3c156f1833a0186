/*
 * A criterion that is met when the entity's citizen type is exactly the one given at construction.
 */
using Belsavel.Core;

namespace Belsavel.Game
{
    public class CitizenTypeCriterion<T> : ICriterion<T> where T : ICitizenTypeDatasource
    {
        private int _citizenType;

        public CitizenTypeCriterion(int citizenType)
        {
            _citizenType = citizenType;
        }

        public bool IsCriterionMet(T entity)
        {
            return entity.CitizenType == _citizenType;
        }
    }
}
