// Stands in for the Unity engine: UnityEvent and UnityAction, events that hold listeners and call
// them on Invoke. Persistent listeners are the ones a scene file wires; the start that builds a
// scene in code adds them with AddPersistentListener.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public enum UnityEventCallState
	{
		Off,
		RuntimeOnly
	}

	[Serializable]
	public abstract class UnityEventBase
	{
		// A copy of the event (a cloned object's) starts without the listeners added at runtime; it
		// takes the persistent ones through CopyPersistentTo.
		[NonSerialized] private readonly List<Delegate> _persistent = new List<Delegate>();
		[NonSerialized] private readonly List<UnityEventCallState> _states = new List<UnityEventCallState>();
		[NonSerialized] private readonly List<Delegate> _runtime = new List<Delegate>();

		public int GetPersistentEventCount()
		{
			return _persistent.Count;
		}

		public void SetPersistentListenerState(int index, UnityEventCallState state)
		{
			_states[index] = state;
		}

		protected void AddPersistent(Delegate call)
		{
			_persistent.Add(call);
			_states.Add(UnityEventCallState.RuntimeOnly);
		}

		// Each persistent listener, pointed at the clone of its target where its target was cloned
		// with the event, as a prefab's references are.
		internal void CopyPersistentTo(UnityEventBase copy, Func<object, object> clonedTarget)
		{
			for (int i = 0; i < _persistent.Count; i++)
			{
				Delegate call = _persistent[i];
				object target = clonedTarget(call.Target);
				copy._persistent.Add(target == call.Target ? call : Delegate.CreateDelegate(call.GetType(), target, call.Method));
				copy._states.Add(_states[i]);
			}
		}

		protected void AddCall(Delegate call)
		{
			_runtime.Add(call);
		}

		protected void RemoveCall(Delegate call)
		{
			_runtime.Remove(call);
		}

		// Persistent listeners that are not switched off run first, then the ones added at
		// runtime; the list is copied so a listener may add or remove listeners.
		protected List<Delegate> Calls()
		{
			var calls = new List<Delegate>();
			for (int i = 0; i < _persistent.Count; i++)
			{
				if (_states[i] != UnityEventCallState.Off)
					calls.Add(_persistent[i]);
			}
			calls.AddRange(_runtime);
			return calls;
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { AddCall(call); }
		public void RemoveListener(UnityAction call) { RemoveCall(call); }
		public void AddPersistentListener(UnityAction call) { AddPersistent(call); }

		public void Invoke()
		{
			foreach (UnityAction call in Calls())
				call();
		}
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { AddCall(call); }
		public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }
		public void AddPersistentListener(UnityAction<T0> call) { AddPersistent(call); }

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in Calls())
				call(arg0);
		}
	}

	[Serializable]
	public class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call) { AddCall(call); }
		public void RemoveListener(UnityAction<T0, T1> call) { RemoveCall(call); }

		public void Invoke(T0 arg0, T1 arg1)
		{
			foreach (UnityAction<T0, T1> call in Calls())
				call(arg0, arg1);
		}
	}
}
