/*
 * Animator state for a department whose global craft queue is running. Each update handles queue
 * slots after _lastFinishedSlotIndex that have finished, spawning a doober for each craft unless
 * auto-collect is on. It refreshes the animator once the final slot is done. Entering the state or
 * collecting a craft resyncs the index from the department.
 */
using Belsavel.Core;
using Belsavel.GlobalCraftQueue;
using Belsavel.InputHandling;
using UnityEngine;
namespace Belsavel.Game
{
    public class IndustryDepartmentCraftingStateMachineBehaviour : IndustryDepartmentStateMachineBehaviour
    {
        /// <summary>
        /// Used instead of an immediate doober when the department is the current selection.
        /// </summary>
        private static float UI_DOOBER_APPEAR_DELAY = 1.0f;

        private IGlobalCraftQueueManager _globalCraftQueueManager;
        /// <summary>
        /// -1 means no slot has finished yet, so the loop starts at slot 0.
        /// </summary>
        private int _lastFinishedSlotIndex = -1;
        
        public override void OnStateUpdate(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            UserGlobalCraftQueueMessage queue = GameContextModel<UserGlobalCraftQueueDictionaryMessage, UserGlobalCraftQueueList>.Instance.LoadByCraftQueueId(CraftQueueId);

            // Stops at the first unfinished slot, so slots are handled in order. Example: with
            // three slots, the index at -1 and slots 0 and 1 done, this update handles 0 and 1 and
            // leaves the index at 1. The next update starts at slot 2.
            for (int i = _lastFinishedSlotIndex + 1; i < queue.queueCrafts.Count && _globalCraftQueueManager.TimeRemainingUntilSlotFinishes(CraftQueueId, i, TimeUtils.Now) <= 0; i++)
            {
                if (!CraftingViewController.autoCollect)
                {
                    if (SelectionManager.Instance.IsSelected(DepartmentBehaviour.gameObject))
                    {
                        CraftingBehaviour.GenerateDooberForCraftWithDelay(queue.queueCrafts[i].craftId, UI_DOOBER_APPEAR_DELAY);
                    }
                    else
                    {
                        CraftingBehaviour.GenerateDooberForCraft(queue.queueCrafts[i].craftId);
                    }
                }

                _lastFinishedSlotIndex = i;
                // True when the slot just handled is the last one, meaning every queued craft has
                // finished.
                if (i + 1 >= queue.queueCrafts.Count)
                {
                    CraftingBehaviour.RefreshAnimatorState();
                }
            }
        }
		
        public override void OnStateEnter(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            // Created on the first entry and kept for later entries.
            if (_globalCraftQueueManager == null)
            {
                _globalCraftQueueManager = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager();
            }


            DepartmentBehaviour.OnCraftCollected += HandleCraftCollected;
            // Resyncs with the department so slots already handled before entry are not spawned
            // again.
            _lastFinishedSlotIndex = CraftingBehaviour.GetLastFinsihedSlotIndex();
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            DepartmentBehaviour.OnCraftCollected -= HandleCraftCollected;
        }

        private void HandleCraftCollected()
        {
            _lastFinishedSlotIndex = CraftingBehaviour.GetLastFinsihedSlotIndex();
        }
    }
}
