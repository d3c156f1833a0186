namespace Belsavel.Core
{
    /// <summary>
    /// Used by objects that have a single Source and Target. Provides a standardized
    /// interface for querying an object's source and target.
    /// </summary>
    public interface ITargetable<T>
    {
        /// <summary>
        /// Stores the source of a particular action (e.g. the site where
        /// a purchase originated).
        /// </summary>
        T Source { get; set; }

        /// <summary>
        /// The target of a particular action (e.g. the site where a purchase
        /// occurred).
        /// </summary>
        T Target { get; set; }
    }
}
