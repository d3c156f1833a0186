// Stands in for the Unity engine: the animator, holding its parameters and, per layer, its current
// state. Nothing is animated. Its controller is described in code (see RuntimeAnimatorController);
// on its first Update the animator enters each layer's default state, then takes at most one
// transition per layer on each Update, and can be put into a state directly with SetCurrentState.
// Entering or leaving a state calls OnStateEnter/OnStateExit on the behaviours of that state and of
// the state machines around it, and OnStateMachineEnter/OnStateMachineExit on those of a state
// machine that is entered or left. As in Unity (keepAnimatorStateOnDisable is false unless set),
// an animator disabled or deactivated forgets its parameters' values and its states, so once
// enabled again it starts from the default states with the parameters at their defaults.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum AnimatorControllerParameterType
	{
		Float,
		Int,
		Bool,
		Trigger
	}

	public class AnimatorControllerParameter
	{
		public string name;
		public AnimatorControllerParameterType type;
	}

	public struct AnimatorStateInfo
	{
		internal string fullPath;

		public int fullPathHash { get { return Animator.StringToHash(fullPath ?? string.Empty); } }

		private string ShortName
		{
			get { return fullPath == null ? string.Empty : fullPath.Substring(fullPath.LastIndexOf('.') + 1); }
		}

		// Matches the full path ("Base Layer.Idle") or the state's own name ("Idle").
		public bool IsName(string name)
		{
			return fullPath != null && (name == fullPath || name == ShortName);
		}
	}

	public class Animator : Behaviour
	{
		[SerializeField] private RuntimeAnimatorController _controller;

		// This animator's own copies of the controller's behaviours, by the path they sit on.
		[NonSerialized] private List<KeyValuePair<string, StateMachineBehaviour[]>> _paths;
		[NonSerialized] private string[] _currentStates;
		[NonSerialized] private Dictionary<int, float> _values;

		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return _controller; }
			set
			{
				_controller = value;
				_paths = null;
				Bind();
			}
		}

		public bool isInitialized
		{
			get { return _paths != null && gameObject.activeInHierarchy; }
		}

		public AnimatorControllerParameter[] parameters
		{
			get { return _controller == null ? new AnimatorControllerParameter[0] : _controller.parameters.ToArray(); }
		}

		// Copies the controller's behaviours for this animator.
		private void Bind()
		{
			if (_paths != null || _controller == null)
				return;
			_paths = _controller.paths.Select(p => new KeyValuePair<string, StateMachineBehaviour[]>(p.Key,
				p.Value.Select(b => b.Copy()).ToArray())).ToList();
			_currentStates = new string[_controller.layers.Count];
		}

		// The player loop updates only scripts, so an animator steps itself at the start of each
		// frame until it is destroyed.
		public Animator()
		{
			EngineLoop.NextFrame.Add(Tick);
		}

		private void Tick()
		{
			if (this == null)
				return;
			if (isActiveAndEnabled)
			{
				Bind();
				if (_paths != null)
					Update();
			}
			EngineLoop.NextFrame.Add(Tick);
		}

		internal override void Disabled()
		{
			_values = null;
			if (_currentStates != null)
				_currentStates = new string[_currentStates.Length];
		}

		public static int StringToHash(string name)
		{
			// FNV-1a over the UTF-16 code units.
			unchecked
			{
				uint hash = 2166136261;
				foreach (char c in name)
					hash = (hash ^ c) * 16777619;
				return (int)hash;
			}
		}

		public T[] GetBehaviours<T>() where T : StateMachineBehaviour
		{
			Bind();
			return _paths == null ? new T[0] : _paths.SelectMany(p => p.Value).OfType<T>().ToArray();
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			Bind();
			return new AnimatorStateInfo { fullPath = _currentStates == null ? null : _currentStates[layerIndex] };
		}

		// Puts the animator in the state with this full path ("Base Layer.Idle"), leaving the
		// current state of that layer.
		public void SetCurrentState(string fullPath)
		{
			Bind();
			int layer = _controller == null ? -1 : _controller.LayerOf(fullPath);
			if (layer < 0)
				throw new ArgumentException("No layer for state " + fullPath);
			string old = _currentStates[layer];
			var oldInfo = new AnimatorStateInfo { fullPath = old };
			var newInfo = new AnimatorStateInfo { fullPath = fullPath };
			foreach (var path in _paths)
			{
				if (old == null || !Within(old, path.Key))
					continue;
				foreach (var behaviour in path.Value)
					behaviour.OnStateExit(this, oldInfo, layer);
				if (!Within(fullPath, path.Key))
				{
					foreach (var behaviour in path.Value)
						behaviour.OnStateMachineExit(this, StringToHash(path.Key));
				}
			}
			_currentStates[layer] = fullPath;
			foreach (var path in _paths)
			{
				if (!Within(fullPath, path.Key))
					continue;
				if (path.Key != fullPath && (old == null || !Within(old, path.Key)))
				{
					foreach (var behaviour in path.Value)
						behaviour.OnStateMachineEnter(this, StringToHash(path.Key));
				}
				foreach (var behaviour in path.Value)
					behaviour.OnStateEnter(this, newInfo, layer);
			}
		}

		private static bool Within(string state, string path)
		{
			return state == path || state.StartsWith(path + ".", StringComparison.Ordinal);
		}

		// A layer not yet in a state enters its default one; otherwise it takes the first transition
		// out of its current state whose condition holds, resetting a trigger that it used. Then the
		// current states' behaviours get OnStateUpdate.
		private void Update()
		{
			for (int layer = 0; layer < _currentStates.Length; layer++)
			{
				string state = _currentStates[layer];
				if (state == null)
				{
					state = _controller.States().FirstOrDefault(s => _controller.LayerOf(s) == layer);
					if (state != null)
						SetCurrentState(state);
					continue;
				}
				var transition = _controller.transitions.FirstOrDefault(t => (t.from == null ? _controller.LayerOf(t.to) == layer : t.from == state)
					&& (GetValue(StringToHash(t.parameter)) == t.value) != t.otherThan);
				if (transition == null)
					continue;
				var parameter = _controller.parameters.FirstOrDefault(p => p.name == transition.parameter);
				if (parameter != null && parameter.type == AnimatorControllerParameterType.Trigger)
					ResetTrigger(transition.parameter);
				SetCurrentState(transition.to);
			}
			for (int layer = 0; layer < _currentStates.Length; layer++)
			{
				string state = _currentStates[layer];
				if (state == null)
					continue;
				var info = new AnimatorStateInfo { fullPath = state };
				foreach (var path in _paths.Where(p => Within(state, p.Key)).ToArray())
				{
					foreach (var behaviour in path.Value)
						behaviour.OnStateUpdate(this, info, layer);
				}
			}
		}

		private float GetValue(int id)
		{
			float value;
			return _values != null && _values.TryGetValue(id, out value) ? value : 0f;
		}

		private void SetValue(int id, float value)
		{
			if (_values == null)
				_values = new Dictionary<int, float>();
			_values[id] = value;
		}

		public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
		public void SetBool(int id, bool value) { SetValue(id, value ? 1f : 0f); }
		public bool GetBool(string name) { return GetBool(StringToHash(name)); }
		public bool GetBool(int id) { return GetValue(id) != 0f; }
		public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }
		public void SetTrigger(int id) { SetValue(id, 1f); }
		public void ResetTrigger(string name) { ResetTrigger(StringToHash(name)); }
		public void ResetTrigger(int id) { SetValue(id, 0f); }
		public void SetInteger(string name, int value) { SetInteger(StringToHash(name), value); }
		public void SetInteger(int id, int value) { SetValue(id, value); }
		public void SetFloat(string name, float value) { SetFloat(StringToHash(name), value); }
		public void SetFloat(int id, float value) { SetValue(id, value); }
	}

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {}
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {}
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {}
		public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) {}
		public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) {}

		internal StateMachineBehaviour Copy()
		{
			return (StateMachineBehaviour)MemberwiseCloneObject();
		}
	}

	// A controller as the start describes it, in place of the editor's asset: its parameters; the
	// paths of its states and state machines ("Layer.Machine.State"), each with its behaviours; and
	// transitions taken when a parameter has a value. The first part of a path names the layer; a
	// path with other paths under it is a state machine; a layer's first state is its default.
	public class RuntimeAnimatorController : Object
	{
		internal class Transition
		{
			public string from;
			public string to;
			public string parameter;
			public float value;
			public bool otherThan;
		}

		internal readonly List<AnimatorControllerParameter> parameters = new List<AnimatorControllerParameter>();
		internal readonly List<KeyValuePair<string, StateMachineBehaviour[]>> paths = new List<KeyValuePair<string, StateMachineBehaviour[]>>();
		internal readonly List<Transition> transitions = new List<Transition>();
		internal readonly List<string> layers = new List<string>();

		public void AddParameter(string name, AnimatorControllerParameterType type)
		{
			parameters.Add(new AnimatorControllerParameter { name = name, type = type });
		}

		public void AddPath(string fullPath, params StateMachineBehaviour[] behaviours)
		{
			string layer = fullPath.Split('.')[0];
			if (!layers.Contains(layer))
				layers.Add(layer);
			paths.Add(new KeyValuePair<string, StateMachineBehaviour[]>(fullPath, behaviours));
		}

		// From a state (or from any state of the target's layer when from is null) to a state, when
		// the parameter's value is the given one (1 for a true bool or a set trigger), or, with
		// otherThan, any other.
		public void AddTransition(string from, string to, string parameter, float value = 1f, bool otherThan = false)
		{
			transitions.Add(new Transition { from = from, to = to, parameter = parameter, value = value, otherThan = otherThan });
		}

		internal int LayerOf(string fullPath)
		{
			return layers.IndexOf(fullPath.Split('.')[0]);
		}

		internal IEnumerable<string> States()
		{
			return paths.Select(p => p.Key).Where(p => !paths.Any(q => q.Key.StartsWith(p + ".", StringComparison.Ordinal)));
		}
	}
}
