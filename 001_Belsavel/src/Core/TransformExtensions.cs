namespace Belsavel.Core
{
    using System;
    using UnityEngine;

    // Extension methods for the Transform class
    public static class TransformExtensions
    {
        /// <summary>
        /// Always makes a new child, even when one of that name exists, at the parent's origin
        /// with no rotation and unit scale.
        /// </summary>
        public static GameObject AddChild(this Transform transform, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(transform, false);
            return child;
        }

        /// <summary>
        /// Depth-first: each child is tested before its own children, and the first match wins.
        /// The transform itself is tested first only when includeSelf is set.
        /// </summary>
        public static Transform FindRecursively(this Transform transform, string name, bool includeSelf = false, bool ignoreCase = false)
        {
            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            if (includeSelf && string.Equals(transform.name, name, comparison))
            {
                return transform;
            }

            for (int i = 0; i < transform.childCount; i++)
            {
                var result = transform.GetChild(i).FindRecursively(name, true, ignoreCase);
                if (result != null)
                {
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Puts the transform back at its parent's origin, with no rotation and unit scale.
        /// </summary>
        public static void Reset(this Transform transform)
        {
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one;
        }
    }
}
