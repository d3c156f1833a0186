using System;
using UnityEngine;

namespace Belsavel.Rewards.FlyingObject
{
    /// <summary>
    /// The config of a reward that has nothing to fly: it keeps only the callbacks set on it, which
    /// the view controller fires at once. Each use gets its own, so no callback outlives its caller.
    /// </summary>
    public class NullFlyingObjectConfig : IFlyingObjectConfig
    {
        public static NullFlyingObjectConfig Instance { get { return new NullFlyingObjectConfig(); } }

        private NullFlyingObjectConfig()
        {
        }

        public string prefabName { get { return null; } set { } }
        public string viewManagerName { get { return null; } set { } }
        public string imageUrl { get { return null; } set { } }
        public string imagePrefabName { get { return null; } set { } }
        public string text { get { return null; } set { } }
        public Vector3 startWorldPosition { get { return Vector3.zero; } set { } }
        public Vector3 targetWorldPosition { get { return Vector3.zero; } set { } }
        public Vector3? startSize { get { return null; } set { } }
        public Vector3? targetSize { get { return null; } set { } }
        public float? duration { get { return null; } set { } }
        public int count { get { return 0; } set { } }
        public float delay { get { return 0f; } set { } }
        public Action<GameObject> viewLoadedCallback { get; set; }
        public Action completionCallback { get; set; }
        public Action<int> progressCallback { get; set; }
    }

    public static class IFlyingObjectConfigExtensions
    {
        /// <summary>
        /// A config is valid unless it is the null config.
        /// </summary>
        public static bool IsValid(this IFlyingObjectConfig config)
        {
            return config != null && !(config is NullFlyingObjectConfig);
        }

        /// <summary>
        /// Fires each callback once as if the flight had ended: the loaded view given, progress
        /// for the last item (none when there are no items), then completion.
        /// </summary>
        public static void CallAllCallbacks(this IFlyingObjectConfig config, GameObject view)
        {
            if (config.viewLoadedCallback != null)
            {
                config.viewLoadedCallback(view);
            }
            if (config.progressCallback != null && config.count > 0)
            {
                config.progressCallback(config.count - 1);
            }
            if (config.completionCallback != null)
            {
                config.completionCallback();
            }
        }
    }
}
