/*
 * Handles a raw goods producer's ready state. On entry it generates a doober for the queued craft
 * if the model is ready, then wires up tap and craft-collected events until the state exits. A tap
 * collects the next doober and clears the selection. A collected craft tells the producer that its
 * ready state changed.
 */
using Belsavel.GlobalCraftQueue;
using Belsavel.InputHandling;
using UnityEngine;

namespace Belsavel.Game
{
    public class RawGoodsEntityReadyStateMachineBehaviour : RawGoodsEntityStateMachineBehaviour
    {
        IGlobalCraftQueueManager _globalCraftQueueManager;
        IGlobalCraftQueueManager GlobalCraftQueueManager
        {
            get
            {
                return _globalCraftQueueManager ?? (_globalCraftQueueManager = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager());
            }
        }

        public override void OnStateEnter(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            // Entering while the model is not ready still subscribes both handlers but produces no
            // doober.
            if(RawGoodsEntityBehaviour.Model.IsReady){
                CraftingBehaviour.GenerateDooberForCraft(RawGoodsEntityBehaviour.Model.QueuedCraftId);
            }

            RawGoodsEntityBehaviour.OnTapped += HandleTap;
            RawGoodsEntityBehaviour.OnCraftCollected += HandleCraftCollected;
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            RawGoodsEntityBehaviour.OnTapped -= HandleTap;
            RawGoodsEntityBehaviour.OnCraftCollected -= HandleCraftCollected;
        }

        void HandleCraftCollected()
        {
            RawGoodsEntityBehaviour.OnReadyStateChanged();
        }

        void HandleTap()
        {
            RawGoodsEntityBehaviour.CollectNextDoober();
            SelectionManager.Instance.Deselect();
        }
    }
}
