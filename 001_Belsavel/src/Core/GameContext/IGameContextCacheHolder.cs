namespace Belsavel.Core.GameContext
{
    /// <summary>
    /// Interface for all objects that can hold cache loaders
    /// Cache Loaders can register themselves to their parent object, which gets a callback during the login process
    /// </summary>
    public interface IGameContextCacheHolder
    {
        /// <summary>
        /// RegisterCacheLoader that will cause the cache to get loaded during the login process
        /// </summary>
        /// <param name="cacheLoader">The cache loader to register</param>
        void RegisterCacheLoader(GameContextCacheComponent cacheLoader);
    }
}
