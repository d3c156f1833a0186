using UnityEngine;

namespace Belsavel.CellBoard.NPCs
{
    /// <summary>
    /// Describes a spawn factory capable of spawning and handling instances on demand.
    /// </summary>
    /// <typeparam name="T">The entity type the spawn factory handles.</typeparam>
    public interface ISpawnFactory<T> where T : ISpawnable
    {
        /// <summary>
        /// Spawns an instance and sets its position.
        /// </summary>
        /// <param name="position">The position where to spawn.</param>
        /// <param name="handler">The spawn handler which will be notified after spawning.</param>
        void Spawn(Vector3 position, ISpawnHandler<T> handler);

        /// <summary>
        /// Converts a given instance to not being visible on scene anymore.
        /// </summary>
        /// <param name="entity">The instance to be despawned.</param>
        void Despawn(T entity);

        /// <summary>
        /// Removes an instance definitively.
        /// </summary>
        /// <param name="entity">The instance to be destroyed.</param>
        void DestroySpawn(T entity);
    }
}
