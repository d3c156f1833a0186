using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// The shared framework's log.
    /// </summary>
    public static class SLog
    {
        public static void LogError(string message)
        {
            Debug.LogError(message);
        }
    }
}
