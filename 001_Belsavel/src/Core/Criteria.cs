using System.Collections.Generic;

namespace Belsavel.Core
{
    /// <summary>
    /// Criteria joined by AND and OR, evaluated from left to right: each criterion is joined to the
    /// result of the ones before it. With no criteria the check is met.
    /// </summary>
    public class Criteria<T> : ICriterion<T>
    {
        private struct JoinedCriterion
        {
            public CriteriaLogicalOperatorType logicalOperator;
            public ICriterion<T> criterion;
        }

        private List<JoinedCriterion> _criteria = new List<JoinedCriterion>();

        public Criteria()
        {
        }

        public Criteria(ICriterion<T> initialCriterion)
        {
            And(initialCriterion);
        }

        public Criteria<T> And(ICriterion<T> criterion)
        {
            return Add(CriteriaLogicalOperatorType.AND, criterion);
        }

        public Criteria<T> Or(ICriterion<T> criterion)
        {
            return Add(CriteriaLogicalOperatorType.OR, criterion);
        }

        #region ICriterion[T]
        public bool IsCriterionMet(T entity)
        {
            if (_criteria.Count == 0)
            {
                return true;
            }

            bool isMet = _criteria[0].criterion.IsCriterionMet(entity);
            for (int i = 1; i < _criteria.Count; i++)
            {
                // Each side is evaluated only when it can change the result.
                if (_criteria[i].logicalOperator == CriteriaLogicalOperatorType.AND)
                {
                    isMet = isMet && _criteria[i].criterion.IsCriterionMet(entity);
                }
                else
                {
                    isMet = isMet || _criteria[i].criterion.IsCriterionMet(entity);
                }
            }
            return isMet;
        }
        #endregion

        private Criteria<T> Add(CriteriaLogicalOperatorType logicalOperator, ICriterion<T> criterion)
        {
            JoinedCriterion joined;
            joined.logicalOperator = logicalOperator;
            joined.criterion = criterion;
            _criteria.Add(joined);
            return this;
        }
    }
}
