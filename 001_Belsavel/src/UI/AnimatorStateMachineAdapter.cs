using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.UI
{
	/// <summary>
	/// Front of the Animator on the same object: sets its parameters and calls back when a named
	/// state of its base layer is entered, left or updated. The current state is compared every
	/// frame, so a state entered and left within one frame is not reported.
	/// </summary>
	[RequireComponent(typeof(Animator))]
	public class AnimatorStateMachineAdapter : MonoBehaviour
	{
		private Animator _animator;
		private AnimatorStateInfo _currentState;

		// Callbacks by state name, then by the single event flag they are for.
		private readonly Dictionary<string, Dictionary<AnimatorStateEventBitmask, StateEventCallback>> _callbacks =
			new Dictionary<string, Dictionary<AnimatorStateEventBitmask, StateEventCallback>>();

		private Animator Animator
		{
			get
			{
				if (_animator == null)
					_animator = GetComponent<Animator>();
				return _animator;
			}
		}

		/// <summary>
		/// Adds the callback for every event flag set in the mask.
		/// </summary>
		public void AddAnimatorStateCallback(string stateName, AnimatorStateEventBitmask eventMask, StateEventCallback callback)
		{
			Dictionary<AnimatorStateEventBitmask, StateEventCallback> stateCallbacks;
			if (!_callbacks.TryGetValue(stateName, out stateCallbacks))
			{
				stateCallbacks = new Dictionary<AnimatorStateEventBitmask, StateEventCallback>();
				_callbacks.Add(stateName, stateCallbacks);
			}

			foreach (AnimatorStateEventBitmask flag in Flags(eventMask))
			{
				StateEventCallback existing;
				stateCallbacks.TryGetValue(flag, out existing);
				stateCallbacks[flag] = existing + callback;
			}
		}

		public void RemoveAnimatorStateCallback(string stateName, AnimatorStateEventBitmask eventMask, StateEventCallback callback)
		{
			Dictionary<AnimatorStateEventBitmask, StateEventCallback> stateCallbacks;
			if (!_callbacks.TryGetValue(stateName, out stateCallbacks))
				return;

			foreach (AnimatorStateEventBitmask flag in Flags(eventMask))
			{
				StateEventCallback existing;
				if (stateCallbacks.TryGetValue(flag, out existing))
					stateCallbacks[flag] = existing - callback;
			}
		}

		/// <summary>
		/// The callbacks of every event flag set in the mask, together; null when there are none.
		/// </summary>
		public StateEventCallback GetAnimatorStateCallback(string stateName, AnimatorStateEventBitmask eventMask)
		{
			StateEventCallback result = null;
			Dictionary<AnimatorStateEventBitmask, StateEventCallback> stateCallbacks;
			if (_callbacks.TryGetValue(stateName, out stateCallbacks))
			{
				foreach (AnimatorStateEventBitmask flag in Flags(eventMask))
				{
					StateEventCallback existing;
					if (stateCallbacks.TryGetValue(flag, out existing))
						result += existing;
				}
			}
			return result;
		}

		/// <summary>
		/// Whether the animator's base layer is in the state of this name or full path.
		/// </summary>
		public bool IsInState(string stateName)
		{
			return Animator.GetCurrentAnimatorStateInfo(0).IsName(stateName);
		}

		public void SetTrigger(string name)
		{
			Animator.SetTrigger(name);
		}

		public void ResetTrigger(string name)
		{
			Animator.ResetTrigger(name);
		}

		public void SetBool(string name, bool value)
		{
			Animator.SetBool(name, value);
		}

		void Update()
		{
			if (Animator == null || Animator.runtimeAnimatorController == null)
				return;

			AnimatorStateInfo state = Animator.GetCurrentAnimatorStateInfo(0);
			AnimatorStateInfo previous = _currentState;
			_currentState = state;

			if (state.fullPathHash != previous.fullPathHash)
			{
				Invoke(previous, AnimatorStateEventBitmask.StateExit);
				Invoke(state, AnimatorStateEventBitmask.StateEnter);
			}
			Invoke(state, AnimatorStateEventBitmask.StateUpdate);
		}

		private void Invoke(AnimatorStateInfo state, AnimatorStateEventBitmask flag)
		{
			// Copied first: a callback may add or remove callbacks.
			var entries = new List<KeyValuePair<string, Dictionary<AnimatorStateEventBitmask, StateEventCallback>>>(_callbacks);
			foreach (var entry in entries)
			{
				StateEventCallback callback;
				if (state.IsName(entry.Key) && entry.Value.TryGetValue(flag, out callback) && callback != null)
					callback();
			}
		}

		private static IEnumerable<AnimatorStateEventBitmask> Flags(AnimatorStateEventBitmask eventMask)
		{
			for (int bit = 1; bit <= (int)AnimatorStateEventBitmask.StateUpdate; bit <<= 1)
			{
				if (((int)eventMask & bit) != 0)
					yield return (AnimatorStateEventBitmask)bit;
			}
		}
	}
}
