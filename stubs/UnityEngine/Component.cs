// Stands in for the Unity engine: components and behaviours, and the engine messages
// (Awake, OnEnable, Start, Update ..., SendMessage) called by name through reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Component hands each lookup and message to its GameObject. Behaviour's enabled flag sends
    /// OnEnable or OnDisable only while the object is active in the hierarchy. MonoBehaviour finds
    /// message methods by reflection, caching them by type, name and argument type, and starts an
    /// IEnumerator a message returns as a coroutine. Its coroutines and Invoke timers live in
    /// EngineLoop's shared lists, which each frame steps.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }

        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
        public void BroadcastMessage(string methodName) { gameObject.BroadcastMessage(methodName); }
        public void BroadcastMessage(string methodName, object parameter) { gameObject.BroadcastMessage(methodName, parameter); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { gameObject.BroadcastMessage(methodName, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { gameObject.BroadcastMessage(methodName, parameter, options); }

        // Removes this component from its GameObject.
        internal override void DestroyNow()
        {
            if (_destroyed) return;
            var b = this as MonoBehaviour;
            if (b != null)
            {
                b.Deactivate();
                b.WillDestroy();
                EngineLoop.Forget(b);
            }
            if (gameObject != null) gameObject._components.Remove(this);
            base.DestroyNow();
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (!value && gameObject.activeInHierarchy) Disabled();
                var b = this as MonoBehaviour;
                if (b == null || !gameObject.activeInHierarchy) return;
                if (value) b.Activate();
                else if (b._live) { b._live = false; b.Message("OnDisable"); }
            }
        }

        public bool isActiveAndEnabled { get { return _enabled && gameObject != null && gameObject.activeInHierarchy; } }

        // What an engine component does as it is disabled or its object deactivated (the animator forgets its state).
        internal virtual void Disabled() { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken, _live, _started, _destroying;

        // Awake once, then OnEnable if enabled; Start waits for the next frame's update.
        internal void Activate()
        {
            if (!_awoken)
            {
                _awoken = true;
                Message("Awake");
                if (_destroyed || !gameObject.activeInHierarchy) return;
            }
            if (enabled && !_live)
            {
                _live = true;
                Message("OnEnable");
                EngineLoop.Track(this);
            }
        }

        // OnDestroy, once, if it woke.
        internal void WillDestroy()
        {
            if (!_awoken || _destroying) return;
            _destroying = true;
            Message("OnDestroy");
        }

        internal void Deactivate()
        {
            StopAllCoroutines();
            if (!_live) return;
            _live = false;
            Message("OnDisable");
        }

        static readonly Dictionary<(Type, string, Type), MethodInfo> Methods = new Dictionary<(Type, string, Type), MethodInfo>();

        // The most derived method of that name taking no argument or one that fits value.
        static MethodInfo FindMethod(Type type, string name, object value)
        {
            var key = (type, name, value == null ? null : value.GetType());
            MethodInfo found;
            if (Methods.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) { found = m; break; }
                    if (ps.Length == 0 && found == null) found = m;
                }
            Methods[key] = found;
            return found;
        }

        // Calls a message by name as the engine does; a thrown exception is logged. Returns whether a receiver was found.
        internal bool Message(string name, object value = null)
        {
            MethodInfo m = FindMethod(GetType(), name, value);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
                var routine = result as IEnumerator;
                if (routine != null && gameObject.activeInHierarchy) StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = FindMethod(GetType(), methodName, value);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null), methodName);
        }

        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine, methodName);
            EngineLoop.Coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
        public void StopCoroutine(IEnumerator routine) { StopWhere(c => c.Routine == routine); }
        public void StopCoroutine(string methodName) { StopWhere(c => c.MethodName == methodName); }
        public void StopAllCoroutines() { StopWhere(c => true); }

        void StopWhere(Func<Coroutine, bool> match)
        {
            foreach (Coroutine c in EngineLoop.Coroutines.Where(c => c.Owner == this && match(c)).ToList()) c.Stop();
        }

        // Calls the method by name after time seconds (then every repeatRate seconds if repeating).
        public void Invoke(string methodName, float time) { EngineLoop.Invokes.Add(new EngineLoop.Invocation(this, methodName, time, -1f)); }
        /// <summary>
        /// EngineLoop repeats a zero repeatRate every thousandth of a second and runs a negative
        /// one once, unlike Unity, where a zero rate runs once and any other rate at or below
        /// 0.00001 throws.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.Invokes.Add(new EngineLoop.Invocation(this, methodName, time, repeatRate)); }
        public void CancelInvoke() { EngineLoop.Invokes.RemoveAll(i => i.Target == this); }
        public void CancelInvoke(string methodName) { EngineLoop.Invokes.RemoveAll(i => i.Target == this && i.MethodName == methodName); }
        public bool IsInvoking(string methodName) { return EngineLoop.Invokes.Any(i => i.Target == this && i.MethodName == methodName); }
    }
}
