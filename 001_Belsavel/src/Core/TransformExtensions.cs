using UnityEngine;

namespace Belsavel.Core
{
    public static class TransformExtensions
    {
        /// <summary>
        /// Makes a new GameObject of that name under the transform, at its origin.
        /// </summary>
        public static GameObject AddChild(this Transform parent, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent, false);
            return child;
        }

        /// <summary>
        /// The first transform of that name below this one, searched depth first in child order;
        /// null when there is none. includeSelf also tests this transform; without includeInactive,
        /// inactive objects and everything below them are skipped.
        /// </summary>
        public static Transform FindRecursively(this Transform parent, string name, bool includeSelf = false, bool includeInactive = true)
        {
            if (includeSelf && parent.name == name)
            {
                return parent;
            }

            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                if (!includeInactive && !child.gameObject.activeSelf)
                {
                    continue;
                }

                Transform found = child.FindRecursively(name, true, includeInactive);
                if (found != null)
                {
                    return found;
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
