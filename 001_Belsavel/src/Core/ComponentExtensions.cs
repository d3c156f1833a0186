namespace Belsavel.Core
{
    using UnityEngine;

    // Extension methods for the Component class: each works on the component's GameObject, as the
    // GameObjectExtensions of the same name do.
    public static class ComponentExtensions
    {
        public static T GetOrAddComponent<T>(this Component component) where T : Component
        {
            return component.gameObject.GetOrAddComponent<T>();
        }

        /// <summary>
        /// Throws MissingComponentException when the GameObject holds no component of type T.
        /// </summary>
        public static T GetRequiredComponent<T>(this Component component)
        {
            return component.gameObject.GetRequiredComponent<T>();
        }

        /// <summary>
        /// Returns false when nothing of type T is found, true once the destroy has been requested.
        /// </summary>
        public static bool RemoveComponent<T>(this Component component)
        {
            return component.gameObject.RemoveComponent<T>();
        }
    }
}
