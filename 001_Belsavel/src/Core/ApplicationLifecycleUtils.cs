using System;
using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// Hands the application's pause and resume on to the registered handlers. The will-pause
    /// handlers hear a change before the pause handlers do. Initialize puts the listener that
    /// receives the engine's messages in place.
    /// </summary>
    public static class ApplicationLifecycleUtils
    {
        private class ApplicationLifecycleListener : Singleton<ApplicationLifecycleListener>
        {
            void OnApplicationPause(bool pause)
            {
                _onApplicationWillPause(pause);
                _onApplicationPause(pause);
            }
        }

        private static Action<bool> _onApplicationWillPause = delegate {};
        private static Action<bool> _onApplicationPause = delegate {};

        public static void Initialize()
        {
            ApplicationLifecycleListener.Instance.enabled = true;
        }

        public static void RegisterForApplicationPause(Action<bool> handler)
        {
            _onApplicationPause += handler;
        }

        public static void UnregisterForApplicationPause(Action<bool> handler)
        {
            _onApplicationPause -= handler;
        }

        public static void RegisterForApplicationWillPause(Action<bool> handler)
        {
            _onApplicationWillPause += handler;
        }

        public static void UnregisterForApplicationWillPause(Action<bool> handler)
        {
            _onApplicationWillPause -= handler;
        }
    }
}
