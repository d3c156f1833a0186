/*
 * Gives static access by string key to the shared Registry<PrefabLoader> instance; each method
 * passes its arguments straight to that registry to look up, add or remove a loader.
 */
namespace Belsavel.Core
{
    public class PrefabLoaderRegistry
    {
        public static PrefabLoader GetPrefabLoader(string prefabLoaderKey)
        {
            return Registry<PrefabLoader>.Instance.NamedObject(prefabLoaderKey);
        }

        public static void Register(string prefabLoaderKey, PrefabLoader loader)
        {
            Registry<PrefabLoader>.Instance.Register(prefabLoaderKey, loader);
        }

        public static void Unregister(string prefabLoaderKey, PrefabLoader loader)
        {
            Registry<PrefabLoader>.Instance.Unregister(prefabLoaderKey, loader);
        }

    }
}
