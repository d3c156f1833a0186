namespace Belsavel.Core
{
    /// <summary>
    /// Interface for classes that need to provide a set of properties from a seed (like the user ID)
    /// </summary>
    public interface IHashProvider
    {
        /// <summary>
        /// The input of this provider (e.g. a user ID) as a string, to be used as the seed for the values this distribution will retrieve
        /// </summary>
        string BaseHash { get; }
        /// <summary>
        /// A random integer seed derived from this options MD5 hex string, stored for reuse and ease of use
        /// </summary>
        int RandomSeed { get; }
    }
}
