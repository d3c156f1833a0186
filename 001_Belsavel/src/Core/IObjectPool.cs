/*
 * Pools GameObjects under string keys: objects are added, directly or asynchronously, with a
 * per-key limit, then instantiated from the pool, optionally under a parent, counted, trimmed to a
 * new limit, or cleared for all keys.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public interface IObjectPool
    {
        GameObject InstantiateObject(string poolKey);

        GameObject InstantiateOnObject(GameObject parent, string poolKey);

        bool AddObject(GameObject gameObject, string poolKey, int limit);
        bool AddObjectAsync(GameObject gameObject, string poolKey, int limit);

        bool HasObject(string poolKey);
        void Trim(string poolKey, int newLimit);
        void Clear(bool immediate);
        int ObjectCount(string poolKey);
    }
}
