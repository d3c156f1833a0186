/*
 * Animator state behaviour that carries a CraftingBehaviour reference and reads its craft queue
 * id, which fails if CraftingBehaviour is unset.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public class CraftingEntityStateMachineBehaviour : StateMachineBehaviour
    {
        public CraftingEntityBehaviour CraftingBehaviour { get; set; }

        public int CraftQueueId
        {
            get { return CraftingBehaviour.CraftQueueId; }
        }
    }
}
