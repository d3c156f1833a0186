namespace Belsavel.Core
{
    /// <summary>
    /// Interface for domain models that define requirements as custom criteria.
    /// </summary>
    /// <typeparam name="T">The type that defines the criteria.</typeparam>
    public interface ICriterion<T>
    {
        /// <summary>
        /// The check that determines if the criterion has been met or not.
        /// </summary>
        /// <param name="entity">The world object entity with the criterion.</param>
        /// <returns><c>true</c>, if the criterion was met, <c>false</c> otherwise.</returns>
        bool IsCriterionMet(T entity);
    }
}
