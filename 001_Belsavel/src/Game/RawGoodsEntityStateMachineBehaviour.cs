/*
 * Base class for the raw goods state behaviours. It exposes the shared crafting behaviour cast to
 * a raw goods producer, and the cast throws if that behaviour is a different type.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public class RawGoodsEntityStateMachineBehaviour : CraftingEntityStateMachineBehaviour
    {
        public RawGoodsProducerEntityBehaviour RawGoodsEntityBehaviour
        {
            get
            {
                return (RawGoodsProducerEntityBehaviour)CraftingBehaviour;
            }
        }
    }
}
