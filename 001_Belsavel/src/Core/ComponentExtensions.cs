/*
 * Forwards each call to the GameObjectExtensions helper of the same name on the component's
 * GameObject, so code holding a component need not reach for gameObject first.
 */
using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// The GameObjectExtensions component helpers, called on a component for its GameObject.
    /// </summary>
    public static class ComponentExtensions
    {
        /// <summary>
        /// Only this helper limits T to Component; the other two accept any type.
        /// </summary>
        public static T GetOrAddComponent<T>(this Component component) where T : Component
        {
            return component.gameObject.GetOrAddComponent<T>();
        }

        public static T GetRequiredComponent<T>(this Component component)
        {
            return component.gameObject.GetRequiredComponent<T>();
        }

        public static bool RemoveComponent<T>(this Component component)
        {
            return component.gameObject.RemoveComponent<T>();
        }
    }
}
