using UnityEngine;
using Belsavel.CellBoard.NPCs;
using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// Spawns things that travel the roads from one wrapper prefab, keeping up to the pool limit
    /// of despawned ones for reuse. A game says how its spawnable sits on the object and how it
    /// is placed and set up.
    /// </summary>
    public abstract class RoadSpawnFactory<T> : ISpawnFactory<T> where T : ISpawnable
    {
        private PrefabLoader _prefabLoader;
        private string _prefabName;
        private int _objectPoolLimit;

        protected RoadSpawnFactory(PrefabLoader prefabLoader, string prefabName, int objectPoolLimit)
        {
            _prefabLoader = prefabLoader;
            _prefabName = prefabName;
            _objectPoolLimit = objectPoolLimit;
        }

        /// <summary>
        /// A reused object is placed again only when the spawnable and the handler both ask for
        /// it; a new one always is.
        /// </summary>
        public void Spawn(Vector3 position, ISpawnHandler<T> handler)
        {
            _prefabLoader.InstantiateObject(_prefabName, (GameObject newObj) =>
            {
                T spawnable = GetSpawnable(newObj);
                newObj.SetActive(true);
                if (spawnable.ShouldReset() && handler.ShouldReset(spawnable))
                {
                    Reset(newObj, spawnable, position);
                }
                else
                {
                    newObj.transform.position = position;
                }
                SetUp(spawnable);
                handler.OnSpawned(spawnable);
            });
        }

        /// <summary>
        /// The object goes back to the pool, or is destroyed when the pool is full.
        /// </summary>
        public void Despawn(T entity)
        {
            entity.Despawn();
            PrefabLoader.DestroyObject(GetObject(entity), _prefabLoader.ObjectPoolingPrefix + _prefabName, _objectPoolLimit, _prefabLoader.ObjectPoolKey);
        }

        public void DestroySpawn(T entity)
        {
            entity.Destroy();
        }

        protected abstract T GetSpawnable(GameObject newObj);

        protected abstract GameObject GetObject(T entity);

        protected abstract void Reset(GameObject newObj, T spawnable, Vector3 position);

        protected abstract void SetUp(T spawnable);
    }
}
