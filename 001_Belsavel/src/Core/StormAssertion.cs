using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// Assertions of the shared framework.
    /// </summary>
    public static class StormAssertion
    {
        /// <summary>
        /// Reports the failure in every build, debug or release, and lets the caller carry on.
        /// </summary>
        public static void AssertAlways(string message)
        {
            Debug.LogError("Assertion failed: " + message);
        }
    }
}
