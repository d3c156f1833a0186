// Stands in for the Unity engine: the GameObject, holding its components, active state, layer, tag and scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        Transform _transform;
        bool _activeSelf = true;
        internal Scene _scene;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            tag = "Untagged";
            _scene = SceneManager.SceneForNewObjects;
            _transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(_transform);
            foreach (Type t in components)
                if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any int is kept here, while Unity accepts only layers 0 to 31 and logs an error for any
        /// other value.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is kept here, while Unity throws when the tag is not defined in the project's
        /// tag list.
        /// </summary>
        public string tag { get; set; }
        public Scene scene { get { return _scene; } }
        public bool activeSelf { get { return _activeSelf; } }

        public bool activeInHierarchy
        {
            get { return _activeSelf && !_destroyed && !_scene.Dormant && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the strings are compared here, while Unity logs an error when the tag is not
        /// defined.
        /// </summary>
        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            bool was = activeInHierarchy;
            _activeSelf = value;
            if (was != activeInHierarchy) OnActiveChanged(!was);
        }

        // Runs the messages of the subtree whose activeInHierarchy just changed.
        internal void OnActiveChanged(bool active)
        {
            if (active) { ActivateTree(); return; }
            foreach (GameObject go in SwitchedTree())
            {
                foreach (var b in go._components.OfType<MonoBehaviour>().ToList()) b.Deactivate();
                foreach (var b in go._components.OfType<Behaviour>().Where(b => b.enabled).ToList()) b.Disabled();
            }
        }

        // Awake and OnEnable for each component of the active subtree that needs them.
        internal void ActivateTree()
        {
            foreach (GameObject go in SwitchedTree())
                foreach (var b in go._components.OfType<MonoBehaviour>().ToList())
                    if (go.activeInHierarchy && !b._destroyed) b.Activate();
        }

        // This object and the descendants whose own active flags let a change here reach them.
        IEnumerable<GameObject> SwitchedTree()
        {
            yield return this;
            foreach (Transform child in _transform.Children.ToList())
                if (child.gameObject._activeSelf)
                    foreach (GameObject go in child.gameObject.SwitchedTree())
                        yield return go;
        }

        internal IEnumerable<GameObject> SelfAndDescendants(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (Transform child in _transform.Children.ToList())
                foreach (GameObject go in child.gameObject.SelfAndDescendants(includeInactive))
                    yield return go;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            _components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>
        /// There is no check for DisallowMultipleComponent, so a second instance of such a type is
        /// always added here, while Unity refuses it and returns null.
        /// </summary>
        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform))
            {
                if (_transform is RectTransform) return _transform;
                var rt = new RectTransform();
                rt.gameObject = this;
                _transform.ReplaceWith(rt);
                _components[_components.IndexOf(_transform)] = rt;
                _transform.DestroyNow();
                _transform = rt;
                return rt;
            }
            // An abstract type (a RequireComponent of Collider on an object without one) is refused, as Unity refuses it.
            if (type.IsAbstract)
            {
                Debug.LogError("AddComponent: " + type.Name + " is abstract; " + name + " gets none");
                return null;
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            var b = c as MonoBehaviour;
            if (b != null && activeInHierarchy) b.Activate();
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return _components.FirstOrDefault(c => !c._destroyed && type.IsInstanceOfType(c)); }

        public T[] GetComponents<T>() { return GetComponents(typeof(T)).Cast<T>().ToArray(); }
        public Component[] GetComponents(Type type) { return _components.Where(c => !c._destroyed && type.IsInstanceOfType(c)).ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (GameObject go in SelfAndDescendants(includeInactive))
            {
                T c = go.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return SelfAndDescendants(includeInactive).SelectMany(go => go.GetComponents<T>()).ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = _transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        // Calls the method on every MonoBehaviour of this object that has it.
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var b in _components.OfType<MonoBehaviour>().ToList())
                received |= b.Message(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // SendMessage to this object and all its active children.
        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool received = false;
            foreach (GameObject go in SelfAndDescendants(false).ToList())
                foreach (var b in go._components.OfType<MonoBehaviour>().ToList())
                    received |= b.Message(methodName, parameter);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        // Finds an active GameObject by name, or by path ("a/b/c") from a root object.
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (GameObject root in All().Where(g => g.transform.parent == null && g.name == parts[0]))
                {
                    Transform t = root.transform.Find(parts[1]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return All().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        /// <summary>
        /// A tag that is not defined gives null here, while Unity throws a UnityException;
        /// FindGameObjectsWithTag below likewise gives an empty array instead of throwing.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return All().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return All().Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }

        internal static IEnumerable<GameObject> All() { return Live.OfType<GameObject>().Where(g => !g._destroyed).ToList(); }

        internal void MoveToScene(Scene scene)
        {
            foreach (GameObject go in SelfAndDescendants(true)) go._scene = scene;
        }

        // Copies this object and its subtree (not awake yet); map takes each original to its copy.
        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { layer = layer, tag = tag, _activeSelf = _activeSelf, hideFlags = hideFlags };
            map[this] = copy;
            if (_transform is RectTransform) copy.AddComponent(typeof(RectTransform));
            copy._transform.CopyFrom(_transform);
            map[_transform] = copy._transform;
            if (parent != null) copy._transform.SetParentRaw(parent);
            foreach (Component c in _components)
                if (c != _transform && !c._destroyed)
                {
                    var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.Attach(cc);
                    map[c] = cc;
                }
            foreach (Transform child in _transform.Children) child.gameObject.CloneTree(copy._transform, map);
            if (parent == null)
                foreach (var pair in map.ToList())
                    if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            return copy;
        }

        // Copies the fields the engine serializes (public or [SerializeField], of a serializable type);
        // references into the cloned tree point at the copies; lists, arrays and [Serializable] classes are copied
        // (ten levels deep).
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            var receiver = from as ISerializationCallbackReceiver;
            if (receiver != null) receiver.OnBeforeSerialize();
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (IsSerialized(f)) f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
            receiver = to as ISerializationCallbackReceiver;
            if (receiver != null) receiver.OnAfterDeserialize();
        }

        static bool IsSerialized(FieldInfo f)
        {
            return (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly
                && !f.IsDefined(typeof(NonSerializedAttribute), false) && IsSerializable(f.FieldType);
        }

        static bool IsSerializable(Type t)
        {
            if (t.IsArray) return IsSerializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.IsValueType && t.Assembly == typeof(GameObject).Assembly) || (t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System"));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            // A null field of a [Serializable] class type stays null in the copy here, while
            // Unity's serialization gives such a field a new default instance.
            if (v == null || depth > 10) return v;
            var o = v as Object;
            if (o != null) { Object mapped; return map.TryGetValue(o, out mapped) ? mapped : o; }
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is Delegate) return v;
            var array = v as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
                return copy;
            }
            var list = v as System.Collections.IList;
            if (list != null)
            {
                var copy = (System.Collections.IList)Activator.CreateInstance(t);
                foreach (object item in list) copy.Add(CopyValue(item, map, depth + 1));
                return copy;
            }
            object result = Activator.CreateInstance(t, true);
            for (Type b = t; b != null && b != typeof(object) && b != typeof(ValueType); b = b.BaseType)
                foreach (FieldInfo f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false)) f.SetValue(result, CopyValue(f.GetValue(v), map, depth + 1));
            var unityEvent = v as Events.UnityEventBase;
            if (unityEvent != null) unityEvent.CopyPersistentTo((Events.UnityEventBase)result, target => target is Object ? CopyValue(target, map, depth + 1) : target);
            return result;
        }

        // As Unity destroys an object: OnDisable through its tree, then OnDestroy from it down while the tree is whole,
        // then the tree goes.
        internal override void DestroyNow()
        {
            if (_destroyed) return;
            if (activeInHierarchy) OnActiveChanged(false);
            foreach (GameObject go in SelfAndDescendants(true).ToList())
                foreach (var b in go._components.OfType<MonoBehaviour>().ToList()) b.WillDestroy();
            foreach (Transform child in _transform.Children.ToList()) child.gameObject.DestroyNow();
            foreach (Component c in _components.ToList()) c.DestroyNow();
            _transform.SetParentRaw(null);
            base.DestroyNow();
        }
    }
}
