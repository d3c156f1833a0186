namespace Belsavel.Game
{
    /// <summary>
    /// Required items tracker that always returns false.
    /// </summary>
    public class NullRequiredItemsTracker : IRequiredItemsTracker
    {
        /// <summary>
        /// Used where there are no requirements: every query reports nothing required and a count
        /// of zero.
        /// </summary>
        public NullRequiredItemsTracker()
        {
        }

        #region IRequiredItemsTracker implementation
        
        /// <summary>
        /// Gets the remaining amount requried of an item.
        /// </summary>
        /// <returns>The remaining count.</returns>
        /// <param name="itemId">Item identifier.</param>
        public int GetRemainingRequiredCount(int itemId)
        {
            // Always zero, so callers treat every item as fully satisfied.
            return 0;
        }

        /// <summary>
        /// Returns whether or not an item is required.
        /// </summary>
        /// <returns><c>true</c>, if required was ised, <c>false</c> otherwise.</returns>
        /// <param name="itemId">Item identifier.</param>
        public bool IsRequired(int itemId)
        {
            return false;
        }

        /// <summary>
        /// Gets the total amount required of an item.
        /// </summary>
        /// <returns>The required count.</returns>
        /// <param name="itemId">Item identifier.</param>
        public int GetRequiredCount(int itemId)
        {
            return 0;
        }

        /// <summary>
        /// Returns whether or not any amount is remaining for a an item.
        /// </summary>
        /// <returns><c>true</c>, if remaining requirments was hased, <c>false</c> otherwise.</returns>
        /// <param name="itemId">Item identifier.</param>
        public bool HasRemainingRequirements(int itemId)
        {
            return false;
        }
        #endregion
    }
}
