/*
 * Animator state that, on entry, asks the department to refresh its doobers when its global craft
 * queue holds any crafts, and does nothing on exit.
 */
using Belsavel.Core;
using Belsavel.GlobalCraftQueue;
using UnityEngine;

namespace Belsavel.Game
{
    public class IndustryDepartmentSetupStateMachineBehaviour : IndustryDepartmentStateMachineBehaviour
    {
        public override void OnStateEnter(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            UserGlobalCraftQueueMessage queue = GameContextModel<UserGlobalCraftQueueDictionaryMessage, UserGlobalCraftQueueList>.Instance.LoadByCraftQueueId(CraftQueueId);
            if (!queue.queueCrafts.IsEmpty())
            {
                DepartmentBehaviour.RefreshDoobers();
            }
        }
        
        public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
        }
    }
}
