// Stands in for the Unity engine: the base of every engine object, with its lifetime (instantiate,
// destroy at the end of the frame, find) and Unity's null test (a destroyed object equals null).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public class Object
    {
        // As in Unity: an object loaded with a scene or an asset gets the next positive instance id, one made at runtime
        // the next negative one.
        static int _nextLoadedId, _nextMadeId;
        // Every live object, in creation order (for FindObjectsOfType).
        internal static readonly List<Object> Live = new List<Object>();

        int _id = NextId();
        internal bool _destroyed;
        string _name;

        public Object() { Live.Add(this); }

        public virtual string name { get { return _name; } set { _name = value; } }
        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() { return _id; }

        static int NextId() { return SceneManagement.SceneManager.Building ? ++_nextLoadedId : --_nextMadeId; }

        static bool IsNull(Object o) { return (object)o == null || o._destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other)
        {
            return other == null ? IsNull(this) : other is Object && this == (Object)other;
        }

        public override int GetHashCode() { return _id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // Clones: a GameObject with its children and components, a component through its GameObject,
        // any other object field by field. The clone is placed, then awake, before this returns.
        public static Object Instantiate(Object original) { return Clone(original, null, false, null, Quaternion.identity); }
        public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false, null, Quaternion.identity); }
        public static Object Instantiate(Object original, Transform parent, bool worldPositionStays) { return Clone(original, parent, worldPositionStays, null, Quaternion.identity); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, null, true, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Clone(original, parent, true, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }

        static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion rotation)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var go = original as GameObject;
            var component = original as Component;
            if (go == null && component == null)
            {
                // MemberwiseClone copies every field and shares referenced lists, arrays and class
                // instances with the original, while Unity's Instantiate copies through
                // serialization, so only serialized fields are copied and nested values become
                // separate copies.
                var copy = (Object)original.MemberwiseCloneObject();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject source = go ?? component.gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = source.CloneTree(null, map);
            clone.name = source.name + "(Clone)";
            if (parent != null) clone.transform.SetParent(parent, worldPositionStays);
            if (position.HasValue)
            {
                clone.transform.position = position.Value;
                clone.transform.rotation = rotation;
            }
            clone.ActivateTree();
            return map[original];
        }

        internal object MemberwiseCloneObject()
        {
            var copy = (Object)MemberwiseClone();
            copy._id = NextId();
            Live.Add(copy);
            return copy;
        }

        // Destroyed at the end of the frame (or t seconds later).
        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineLoop.ScheduleDestroy(obj, t);
        }

        public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
        public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }

        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            // allowDestroyingAssets is ignored here, while Unity refuses to destroy an asset
            // unless it is true.
            if (!IsNull(obj)) obj.DestroyNow();
        }

        internal virtual void DestroyNow()
        {
            _destroyed = true;
            Live.Remove(this);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
            if (go == null) return;
            Transform root = go.transform.root;
            root.gameObject.MoveToScene(SceneManagement.SceneManager.DontDestroyScene);
        }

        // Only objects on active GameObjects are found, as in Unity, which sorts them by instance id: the newest made at
        // runtime first.
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = Live.Where(o => !o._destroyed && type.IsInstanceOfType(o) && IsFindable(o)).OrderBy(o => o._id).ToList();
            var result = (Object[])Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) result[i] = found[i];
            return result;
        }

        static bool IsFindable(Object o)
        {
            var go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
            return go == null || go.activeInHierarchy;
        }

        public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type)
        {
            Object[] all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
    }
}
