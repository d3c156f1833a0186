/*
 * Relays one animator state event, naming its kind via AnimatorStateEventBitmask.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface IStateMachineEventRelay {
		void RelayEvent(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, AnimatorStateEventBitmask eventMask);
	}
}
