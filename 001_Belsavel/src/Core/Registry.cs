using System.Collections.Generic;

namespace Belsavel.Core
{
    /// <summary>
    /// Objects of one type registered under names, so code that does not hold them can look them up.
    /// </summary>
    public class Registry<T>
    {
        private static Registry<T> _instance;

        private Dictionary<string, T> _objects = new Dictionary<string, T>();

        public static Registry<T> Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Registry<T>();
                }
                return _instance;
            }
        }

        /// <summary>
        /// A later registration under the same name replaces the earlier one.
        /// </summary>
        public void Register(string name, T obj)
        {
            _objects[name] = obj;
        }

        /// <summary>
        /// Under the object's own name.
        /// </summary>
        public void Register(T obj)
        {
            Register(NameOf(obj), obj);
        }

        /// <summary>
        /// Removes the entry only while it still holds this object, so a newer registration under the
        /// name survives the older owner's cleanup.
        /// </summary>
        public void Unregister(string name, T obj)
        {
            T registered;
            if (_objects.TryGetValue(name, out registered) && EqualityComparer<T>.Default.Equals(registered, obj))
            {
                _objects.Remove(name);
            }
        }

        public void Unregister(T obj)
        {
            Unregister(NameOf(obj), obj);
        }

        /// <summary>
        /// Removes whatever is registered under the name.
        /// </summary>
        public void Unregister(string name)
        {
            _objects.Remove(name);
        }

        public bool HasObject(string name)
        {
            return _objects.ContainsKey(name);
        }

        /// <summary>
        /// The type's default (null for objects) when nothing is registered under the name.
        /// </summary>
        public T NamedObject(string name)
        {
            T obj;
            _objects.TryGetValue(name, out obj);
            return obj;
        }

        /// <summary>
        /// An engine object's name, else the object's text.
        /// </summary>
        private static string NameOf(T obj)
        {
            var engineObject = (object)obj as UnityEngine.Object;
            return engineObject != null ? engineObject.name : obj.ToString();
        }
    }
}
