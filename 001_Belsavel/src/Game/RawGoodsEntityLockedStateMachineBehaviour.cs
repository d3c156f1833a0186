/*
 * Attaches the locked slider contextual behaviour to a raw goods producer while its animator is in
 * the locked state, and removes that behaviour when the state exits. No tap handling is wired up
 * in this state.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public class RawGoodsEntityLockedStateMachineBehaviour : RawGoodsEntityStateMachineBehaviour
    {
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            ContextualCellBehaviour.AddContextualCellBehaviour<RawGoodsLockedSliderViewController>(RawGoodsEntityBehaviour, false);
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            ContextualCellBehaviour.RemoveContextualCellBehaviour<RawGoodsLockedSliderViewController>(RawGoodsEntityBehaviour);
        }
    }
}
