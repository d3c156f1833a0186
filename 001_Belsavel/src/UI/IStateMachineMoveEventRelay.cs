/*
 * Relays an animator state move event with animator, state info and layer.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface IStateMachineMoveEventRelay {
		void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex);
	}
}
