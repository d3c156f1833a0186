/*
 * Relays an animator state update with animator, state info and layer.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface IStateMachineUpdateEventRelay {
		void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex);
	}
}
