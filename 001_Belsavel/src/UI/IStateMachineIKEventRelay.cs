/*
 * Relays an animator state IK event with animator, state info and layer.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface IStateMachineIKEventRelay {
		void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex);
	}
}
