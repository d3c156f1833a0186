using UnityEngine;
using Belsavel.CellBoard.NPCs;

namespace Belsavel.Game
{
    /// <summary>
    /// Spawns nothing, which turns spawning off; what was spawned before still goes as asked.
    /// </summary>
    public class NullSpawnFactory<T> : ISpawnFactory<T> where T : ISpawnable
    {
        public void Spawn(Vector3 position, ISpawnHandler<T> handler)
        {
        }

        public void Despawn(T entity)
        {
            entity.Despawn();
        }

        public void DestroySpawn(T entity)
        {
            entity.Destroy();
        }
    }
}
