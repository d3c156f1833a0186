/*
 * Supplies the car-specific steps for RoadSpawnFactory, using a pool of at most 20 objects built
 * from one wrapper prefab. Each object gets a Vehicle component, is moved to its spawn point on
 * the traffic layer and is turned to a random right angle.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// Spawns cars on roads from a pool of up to 20 objects, each on the traffic layer.
    /// </summary>
    public class VehicleFactory : RoadSpawnFactory<Vehicle>
    {
        private const int OBJECT_POOL_LIMIT = 20;
        private const string PREFAB_NAME = "VehicleWrapperPrefab";

        public VehicleFactory(PrefabLoader prefabLoader) : base(prefabLoader, PREFAB_NAME, OBJECT_POOL_LIMIT)
        {
        }

        protected override Vehicle GetSpawnable(GameObject newObj)
        {
            // Reuses a Vehicle already on a pooled object and adds one only when none is present.
            return newObj.GetOrAddComponent<Vehicle>();
        }

        protected override GameObject GetObject(Vehicle entity)
        {
            return entity.gameObject;
        }

        protected override void Reset(GameObject newObj, Vehicle vehicle, Vector3 position)
        {
            newObj.transform.position = position;
            // Sets the layer on the whole hierarchy, so child objects also end up on the traffic
            // layer.
            newObj.SetLayerRecursively(Vehicle.kTrafficLayerName);
        }

        protected override void SetUp(Vehicle vehicle)
        {
            // The integer Random.Range excludes its upper bound, so the result is 0 to 3 and the
            // rotation is 0, 90, 180 or 270 degrees.
            vehicle.Rotation = Random.Range(0, 4) * 90f;
        }
    }
}
