/*
 * Relays an animator state enter with animator, state info and layer.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface IStateMachineEnterEventRelay {
		void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex);
	}
}
