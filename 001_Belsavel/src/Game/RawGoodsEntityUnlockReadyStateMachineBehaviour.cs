/*
 * While a raw goods producer is waiting to be unlocked, a tap unlocks its slot. Leaving the state
 * plays the unlock particle effect and drops the tap handler.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class RawGoodsEntityUnlockReadyStateMachineBehaviour : RawGoodsEntityStateMachineBehaviour
    {
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            RawGoodsEntityBehaviour.OnTapped += HandleTap;
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // The effect plays on every exit from this state, before the tap handler is removed.
            PlayUnlockCompleteParitcleEffect();
            RawGoodsEntityBehaviour.OnTapped -= HandleTap;
        }

        void PlayUnlockCompleteParitcleEffect()
        {
            string prefabName = "vfx_trainstation_loadingdock_unlock";
            var loader = RawGoodsEntityBehaviour.gameObject.AddComponent<PrefabLoader>();
            loader.InstantiateObject(prefabName,
            delegate (GameObject obj)
            {
                // A loader component is added on each exit and destroyed in the instantiate
                // callback, while the spawned effect object is left in place.
                Object.Destroy(loader);
                return;
            }
            );
        }

        void HandleTap()
        {
            RawGoodsEntityBehaviour.UnlockSlot();
        }
    }
}
