/*
 * Relays an animator state exit with animator, state info and layer.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface IStateMachineExitEventRelay {
		void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex);
	}
}
