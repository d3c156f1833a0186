using System;

namespace Belsavel.Core.GameContext
{
    /// <summary>
    /// Possible caches that exist in the GameContext
    /// </summary>
    [Serializable]
    public enum CacheDataType
    {
        /// <summary>
        /// Names the caches kept in the GameContext.
        /// </summary>
        SDV,
        System,
        User,
        None
    }
}
