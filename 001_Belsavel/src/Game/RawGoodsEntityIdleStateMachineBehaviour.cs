/*
 * While a raw goods producer is in its idle animator state, it gets the raw goods contextual cell
 * behaviour and a tap handler that selects its game object. Leaving the state removes both.
 */
using UnityEngine;
using Belsavel.InputHandling;

namespace Belsavel.Game
{
    public class RawGoodsEntityIdleStateMachineBehaviour : RawGoodsEntityStateMachineBehaviour
    {
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            ContextualCellBehaviour.AddContextualCellBehaviour<RawGoodsViewController>(RawGoodsEntityBehaviour);
            // Paired with the unsubscribe on exit, so repeated entries into this state do not
            // stack duplicate tap handlers.
            RawGoodsEntityBehaviour.OnTapped += HandleTap;
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            ContextualCellBehaviour.RemoveContextualCellBehaviour<RawGoodsViewController>(RawGoodsEntityBehaviour);
            RawGoodsEntityBehaviour.OnTapped -= HandleTap;
        }

        void HandleTap()
        {
            SelectionManager.Instance.SelectObject(RawGoodsEntityBehaviour.gameObject);
        }
    }
}
