namespace Belsavel.Core
{
    using System;

    // Extension methods for delegates
    public static class DelegateExtensions
    {
        /// <summary>
        /// A handler is invalid when it is null or when its target is a Unity object that has
        /// been destroyed; a static handler has no target and stays valid.
        /// </summary>
        public static bool IsInvalid(this Delegate handler)
        {
            if (handler == null)
            {
                return true;
            }

            // The cast keeps the reference of a destroyed object, which Unity's == then compares
            // equal to null.
            var unityTarget = handler.Target as UnityEngine.Object;
            return !ReferenceEquals(unityTarget, null) && unityTarget == null;
        }
    }
}
