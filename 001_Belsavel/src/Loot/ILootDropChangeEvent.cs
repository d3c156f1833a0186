using UnityEngine;

namespace Belsavel.Loot
{
    public interface ILootDropChangeEvent
    {
        /// <summary>
        /// Prefix seeds the deterministic hash used when rolling loot.
        /// </summary>
        string LootHashPrefix();
        string EventName();

        // In the case multiple messages are being processed in another thread, it might not actually do what you want
        Vector3 DropPosition();
    }
}
