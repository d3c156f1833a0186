/*
 * Drives view show and hide through an Animator via AnimatorStateMachineAdapter. The begin methods
 * set trigger parameters, and completion callbacks are attached to state enter or exit events by
 * state name.
 */
using UnityEngine;

namespace Belsavel.UI
{
	[DisallowMultipleComponent, RequireComponent(typeof(AnimatorStateMachineAdapter))]
	public class AnimatorShowHideDelegate : MonoBehaviour, IViewShowHideDelegate
	{
		public AnimatorStateMachineAdapter Adapter {
			get {
				if (_adapter == null) _adapter = GetComponent<AnimatorStateMachineAdapter>();
				return _adapter;
			}
		}

		public StateEventCallback OnViewDelegateShowComplete {
			get {
				// With no show state name, showing counts as complete on entering
				// ShowCompleteStateName; otherwise it completes on leaving ShowStateName. Getter
				// and setter choose the same event, so they always agree.
				if (string.IsNullOrEmpty(ShowStateName)) {
					return Adapter.GetAnimatorStateCallback(ShowCompleteStateName, AnimatorStateEventBitmask.StateEnter);
				} else {
					return Adapter.GetAnimatorStateCallback(ShowStateName, AnimatorStateEventBitmask.StateExit);
				}
			}
			set {
				if (string.IsNullOrEmpty(ShowStateName)) {
					Adapter.AddAnimatorStateCallback(ShowCompleteStateName, AnimatorStateEventBitmask.StateEnter, value);
				} else {
					Adapter.AddAnimatorStateCallback(ShowStateName, AnimatorStateEventBitmask.StateExit, value);
				}
			}
		}

		public StateEventCallback OnViewDelegateHideComplete {
			get { return Adapter.GetAnimatorStateCallback(HideStateName, AnimatorStateEventBitmask.StateExit); }
			set { Adapter.AddAnimatorStateCallback(HideStateName, AnimatorStateEventBitmask.StateExit, value); }
		}

		public void BeginViewDelegateShow()
		{
			Adapter.SetTrigger(ShowParameter);
		}

		public void BeginViewDelegateHide()
		{
			// Resetting the show trigger first keeps a show request that has not yet been consumed
			// from firing after the hide.
			Adapter.ResetTrigger(ShowParameter);
			Adapter.SetTrigger(HideParameter);
		}

		#region Inspector
		[SerializeField] AnimatorStateMachineAdapter _adapter = null;

		/// <summary>
		/// Not shown in the Inspector; setting it empty switches show completion to entering
		/// ShowCompleteStateName.
		/// </summary>
		[HideInInspector] public string ShowStateName = "Show";
        public string ShowCompleteStateName = "Idle";
		public string HideStateName = "Hide";

		public string ShowParameter = "ViewShouldShow";
		public string HideParameter = "ViewShouldHide";
        #endregion

		StateEventCallback _showCompleteCallback;
	}
}
