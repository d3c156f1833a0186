/*
 * Unity GameObject helpers for getting, adding and removing components by generic type, Type or
 * type-name string, for setting layers and renderer sorting over a hierarchy, for searching or
 * collecting objects in the transform tree, and for destroying children, behaviours or most of a
 * scene. Hierarchy walks either recurse per child, queue breadth-first, or call
 * GetComponentsInChildren. They differ in visiting order and in whether inactive objects are
 * reached. Removals go through Object.Destroy unless DestroyImmediate is asked for, so a removed
 * object still exists until the end of the current frame.
 */
namespace Belsavel.Core
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Object = UnityEngine.Object;

    // Extension methods for the GameObject class
    public static class GameObjectExtensions
    {
        /// <summary>
        /// T is unconstrained, so == null only tests the reference. The added Equals(null) also
        /// catches the placeholder object Unity can return for a missing component, whose
        /// overridden Equals reports null. Either case throws instead of returning.
        /// </summary>
        public static T GetRequiredComponent<T>(this GameObject gameObject)
        {
            var component = gameObject.GetComponent<T>();
            if (component == null || component.Equals(null))
            {
                throw new MissingComponentException("Trying to get missing component of type " + typeof(T).FullName);
            }

            return component;
        }

        public static void RemoveRequiredComponent<T>(this GameObject gameObject)
        {
            var component = gameObject.GetComponent<T>();
            if (component == null)
            {
                throw new MissingComponentException("Trying to remove missing component of type " + typeof(T).FullName);
            }

            Object.Destroy(component as Object);
        }

        /// <summary>
        /// True only means destruction was scheduled: Object.Destroy removes the component at the
        /// end of the frame, so it is still attached right after this returns.
        /// </summary>
        public static bool RemoveComponent<T>(this GameObject gameObject)
        {
            var component = gameObject.GetComponent<T>();
            if (component == null)
            {
                return false;
            }                      

            Object.Destroy(component as Object);
            return true;
        }              

        public static bool RemoveComponent(this GameObject gameObject, Type componentType)
        {
            var component = gameObject.GetComponent(componentType);
            if (component == null)
            {
                return false;
            }

            Object.Destroy(component);
            return true;
        }

        // Add a Component to the GameObject if not Available.
        // Otherwise returns Component already Exists.
        public static T GetOrAddComponent<T>(this GameObject gameObject) where T : Component
        {
            var component = gameObject.GetComponent<T>();
            // With T constrained to Component, != uses Unity's overloaded operator, so a
            // placeholder null counts as missing and a new component is added.
            if (component != null)
            {
                return component;
            }

            return gameObject.AddComponent<T>();
        }

        public static Component GetOrAddComponent(this GameObject gameObject, Type type)
        {
            var component = gameObject.GetComponent(type);
            if (component != null)
            {
                return component;
            }

            return gameObject.AddComponent(type);
        }

        /// <summary>
        /// The result has one slot per name in input order, so result[i] matches components[i]. A
        /// slot stays null when its name is null, unresolved or not a Component type: three names
        /// with the second null give a three-slot array with result[1] null.
        /// </summary>
        public static Component[] AddComponentsFromStringArray(this GameObject gameObject, string[] components)
        {
            var result = new Component[components.Length];

            int index = 0;
            foreach (var component in components)
            {
                result[index] = AddComponentFromString(gameObject, component);
                index++;
            }

            return result;
        }

        public static Component[] GetOrAddComponentsFromStringArray(this GameObject gameObject, string[] components)
        {
            var result = new Component[components.Length];

            int index = 0;
            foreach (var component in components)
            {
                result[index] = GetOrAddComponentFromString(gameObject, component);
                index++;
            }

            return result;
        }

        /// <summary>
        /// Type.GetType without an assembly-qualified name searches only the calling assembly and
        /// mscorlib, so types from other assemblies, Unity's included, need their assembly in the
        /// string. Unresolved or non-Component names return null rather than throwing.
        /// </summary>
        public static Component AddComponentFromString(this GameObject gameObject, string componentName)
        {
            // Needed because Type.GetType throws ArgumentNullException on a null name.
            if (componentName == null)
            {
                return null;
            }

            var type = Type.GetType(componentName);
            if (type != null && typeof(Component).IsAssignableFrom(type))
            {
                return gameObject.AddComponent(type);
            }

            return null;
        }

        public static Component GetOrAddComponentFromString(this GameObject gameObject, string componentName)
        {
            if (componentName == null)
            {
                return null;
            }

            var type = Type.GetType(componentName);
            if (type != null && typeof(Component).IsAssignableFrom(type))
            {
                // An existing component of the type is returned, so repeated calls with one name
                // keep a single instance.
                var component = gameObject.GetComponent(type);
                if (component != null)
                {
                    return component;
                }

                return gameObject.AddComponent(type);
            }

            return null;
        }

        public static bool HasComponent<T> (this GameObject gameObject) where T : Component
        {
            return gameObject.GetComponent<T>() != null;
        }

        /// <summary>
        /// For an unknown name NameToLayer returns -1, which is assigned as is.
        /// </summary>
        public static void SetLayerByName(this GameObject gameObject, string layerName)
        {
            var layerNumber = LayerMask.NameToLayer(layerName);
            gameObject.layer = layerNumber;
        }

        /// <summary>
        /// Depth-first, parent before children. The exclusion test reads the current layer before
        /// overwriting it and returns without visiting children, so an excluded object shields its
        /// whole subtree: with excludeLayers {5}, a child on layer 5 and everything below it keep
        /// their layers.
        /// </summary>
        public static void SetLayerRecursively(this GameObject gameObject, int layerNumber, HashSet<int> excludeLayers = null)
        {
            if (excludeLayers != null && excludeLayers.Contains(gameObject.layer))
            {
                return;
            }                       

            gameObject.layer = layerNumber;

            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                var child = gameObject.transform.GetChild(i);
                SetLayerRecursively(child.gameObject, layerNumber, excludeLayers);
            }
        }

        public static void SetLayerRecursively(this GameObject gameObject, string layerName = "Default", HashSet<int> excludeLayers = null)
        {
            var layerNumber = LayerMask.NameToLayer(layerName);
            SetLayerRecursively(gameObject, layerNumber, excludeLayers);
        }

        /// <summary>
        /// Passing true includes renderers on inactive objects; renderers on this object itself are
        /// included too.
        /// </summary>
        public static void SetSortingLayerInChildren(this GameObject gameObject, string sortingLayerName = "Default")
        {
            var renderers = gameObject.GetComponentsInChildren<Renderer>(true);
            foreach (var rendererComponent in renderers)
            {
                rendererComponent.sortingLayerName = sortingLayerName;
            }
        }

        /// <summary>
        /// Only renderers whose current order lies in the inclusive range are shifted; the defaults
        /// cover every order. With offset 10 and range 0 to 5, order 3 becomes 13 and 7 stays. Each
        /// renderer is read once, so a shifted value is never shifted twice. Without
        /// includeInactive, renderers on inactive objects are skipped.
        /// </summary>
        public static void OffsetRenderersSortingOrderInRange(this GameObject gameObject, int offset, int startRangeValue = int.MinValue, int endRangeValue = int.MaxValue)
        {
            var renderers = gameObject.GetComponentsInChildren<Renderer>();
            foreach (var rendererComponent in renderers)
            {
                if (rendererComponent.sortingOrder >= startRangeValue && rendererComponent.sortingOrder <= endRangeValue)
                {
                    rendererComponent.sortingOrder += offset;
                }
            }
        }

        /// <summary>
        /// Same inclusive filter and active-only search as the offset variant: order 0 with range 5
        /// to 10 resets 7 to 0 and leaves 12 alone.
        /// </summary>
        public static void SetRenderersSortingOrderInRange(this GameObject gameObject, int order, int startRangeValue = int.MinValue, int endRangeValue = int.MaxValue)
        {
            var renderers = gameObject.GetComponentsInChildren<Renderer>();
            foreach (var rendererComponent in renderers)
            {
                if (rendererComponent.sortingOrder >= startRangeValue && rendererComponent.sortingOrder <= endRangeValue)
                {
                    rendererComponent.sortingOrder = order;
                }
            }
        }

        // Search for a tag within the gameObject and all of its children
        public static GameObject GetChildWithTag(this GameObject gameObject, string tag)
        {
            // The list is used as a queue, so the search is breadth-first from the object itself.
            // The shallowest tagged object wins, and among siblings the one with the lower child
            // index wins. Null is returned when nothing matches.
            var searches = new List<Transform>();
            searches.Add(gameObject.transform);
            while (searches.Count > 0)
            {
                var current = searches[0];
                searches.RemoveAt(0);
                if (current.gameObject.CompareTag(tag))
                {
                    return current.gameObject;
                }

                for (int i = 0; i < current.childCount; i++)
                {
                    searches.Add(current.GetChild(i));
                }
            }

            return null;
        }

        // Returns the components of type `T` found on the GameObject's immediate children
        public static T[] GetComponentsInImmediateChildren<T>(this GameObject gameObject) where T : Component
        {
            // GetComponent yields at most one T per direct child, so the array has at most
            // childCount entries, in sibling order.
            var componentList = new List<T>();
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                var child = gameObject.transform.GetChild(i);
                var component = child.GetComponent<T>();
                if (component != null)
                {
                    componentList.Add(component);
                }
            }

            return componentList.ToArray();            
        }

        // Destroy all gameobjects in the scene, except the main camera and a fixed set of plugin objects with their children and the objects above them
        public static void DestroyAllObjectsInScene()
        {
            // Only the main camera object itself is kept here, not its children, so those children
            // are destroyed with the rest.
            var ignoreObjectSet = new HashSet<GameObject>();
            if (Camera.main != null && Camera.main.gameObject != null)
                ignoreObjectSet.Add(Camera.main.gameObject);

            var ignoreObjects = new List<string>()
            {
                "UnityFacebookSDKPlugin",
                "prime[31]",
                "PlayGames_QueueRunner",
                "DownloadManager"
            };

            // GameObject.Find only finds active objects; each match is kept together with its
            // whole subtree.
            for (int i = 0; i < ignoreObjects.Count; i++)
            {
                var objName = ignoreObjects[i];
                var gameObj = GameObject.Find(objName);
                if (gameObj != null)
                {
                    RecursivelyAddAllChildGameObjects(gameObj, ignoreObjectSet);
                }
            }


            // Keep the parents of kept objects, since destroying a parent destroys its children too.
            foreach (var keptObject in new List<GameObject>(ignoreObjectSet))
            {
                // The outer loop walks a copy of the set because adding to a HashSet while
                // enumerating it throws InvalidOperationException.
                for (var parent = keptObject.transform.parent; parent != null; parent = parent.parent)
                {
                    ignoreObjectSet.Add(parent.gameObject);
                }
            }

            // FindObjectsOfType returns only active objects, so inactive ones are left in place.
            var destroyGameObjects = GameObject.FindObjectsOfType<GameObject>();
            foreach (var gameObject in destroyGameObjects)
            {
                if (ignoreObjectSet.Contains(gameObject))
                {
                    continue;
                }

                Object.Destroy(gameObject);
            }
        }

        /// <summary>
        /// Pre-order depth-first: the root goes in first, then each child's subtree in sibling
        /// order.
        /// </summary>
        public static void RecursivelyAddAllChildGameObjects(this GameObject gameObject, ICollection<GameObject> gameObjectList)
        {
            gameObjectList.Add(gameObject);

            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                var child = gameObject.transform.GetChild(i);
                RecursivelyAddAllChildGameObjects(child.gameObject, gameObjectList);
            }
        }

        public static void DestroyAllChildren(this GameObject gameObject, bool immediate = false)
        {
            // Counts down because DestroyImmediate detaches a child at once and shifts the later
            // indices; counting up would skip every other child.
            for (int i = gameObject.transform.childCount - 1; i >= 0; i--)
            {
                var childGameObject = gameObject.transform.GetChild(i).gameObject;

                if (immediate)
                {
                    Object.DestroyImmediate(childGameObject);
                }
                else
                {
                    Object.Destroy(childGameObject);
                }
            }
        }

        public static void DestroyAllMonobehaviours(this GameObject gameObject)
        {
            // Only MonoBehaviour-derived components go; Transform and other built-in components
            // stay.
            foreach (Component component in gameObject.GetComponents(typeof(MonoBehaviour)))
            {
                Object.Destroy((MonoBehaviour)component);
            }
        }

        public static GameObject FindRecursively(this GameObject self, string name)
        {
            var transform = self.transform;
            var transformResult = transform.FindRecursively(name, false, false);
            return transformResult != null ? transformResult.gameObject : null;
        }

        /// <summary>
        /// Looks for an active object named like the prefab, then for that name plus the (Clone)
        /// suffix Instantiate appends, and instantiates only if both lookups fail: a prefab Hud is
        /// sought as Hud, then Hud(Clone). Any active object with that name counts, whatever its
        /// origin.
        /// </summary>
        public static GameObject FindOrInstantiate(this GameObject prefab)
        {
            var existingGameObject = GameObject.Find(prefab.name);
            if (existingGameObject == null)
            {
                existingGameObject = GameObject.Find(prefab.name + "(Clone)");
            }

            if (existingGameObject == null)
            {
                existingGameObject = UnityEngine.Object.Instantiate(prefab);
            }

            return existingGameObject;
        }

        /// <summary>
        /// Not an extension method. Each child's descendants come before the child, and the root is
        /// excluded: for a root with children A (holding B) and C the result is B, A, C.
        /// </summary>
        public static List<GameObject> GetAllChildrenRecursive(GameObject gameObject)
        {
            var result = new List<GameObject>();

            var childrenEnumerator = gameObject.transform.GetEnumerator();
            while (childrenEnumerator.MoveNext())
            {
                var childTransform = (Transform)childrenEnumerator.Current;
                if (childTransform.childCount > 0)
                {
                    result.AddRange(GetAllChildrenRecursive(childTransform.gameObject));
                }

                result.Add(childTransform.gameObject);
            }

            return result;
        }

        /// <summary>
        /// Prepends each ancestor's name up to the root: Hand under Player under World gives
        /// World/Player/Hand.
        /// </summary>
        public static string GetFullName(this GameObject g)
        {
            string fullname = g.name;
            while (g.transform.parent != null)
            {
                g = g.transform.parent.gameObject;
                fullname = g.name + "/" + fullname;
            }

            return fullname;
        }
    }
}
