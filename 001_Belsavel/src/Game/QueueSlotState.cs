/*
 * Lists four slot states: active, queued, empty and purchasable.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public enum QueueSlotState
    {
		Active,
		Queued,
		Empty,
		Purchasable
    }
}
