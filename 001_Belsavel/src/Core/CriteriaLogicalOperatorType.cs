namespace Belsavel.Core
{
    /// <summary>
    /// Defines the different types of logical operators that can be applied on criteria
    /// </summary>
    public enum CriteriaLogicalOperatorType
    {
        //list operators by ascending order of priority

        AND = 0,
        /// <summary>
        /// The numbers are set explicitly, so the stored values stay the same if the members are
        /// reordered.
        /// </summary>
        OR  = 1
    }
}
