namespace Belsavel.Core
{
    public static class DelegateExtensions
    {
        /// <summary>
        /// A handler is invalid once the engine object it was made on has been destroyed; a static
        /// handler, or one on a plain object, stays valid.
        /// </summary>
        public static bool IsInvalid(this System.Delegate handler)
        {
            var engineObject = handler.Target as UnityEngine.Object;
            return !ReferenceEquals(engineObject, null) && engineObject == null;
        }
    }
}
