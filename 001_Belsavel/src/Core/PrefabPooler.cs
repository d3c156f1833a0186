/*
 * Fills the pool returned for the empty key with prefab instances ahead of use. PoolPrefab loads
 * through AssetManager.LoadAsset and PoolLocalPrefab through LoadLocalAssetAsync. Both count the
 * copies already pooled and report success at once for those. For each missing copy they start a
 * coroutine that loads the asset, instantiates it and adds the instance to the pool. The callback
 * runs once per requested copy, with false when loading or adding fails.
 */
using UnityEngine;
using System.Collections;

using System;

namespace Belsavel.Core
{
    public class PrefabPooler 
    {
        /// <summary>
        /// Default pool limit; PoolPrefabsInternal raises it to numTimes when more copies are
        /// requested.
        /// </summary>
        public const int kObjectPoolLimit = 5;
        private const string kFeatureName = "PrefabPooler";

        private delegate AssetLoadRequest LoadAsset(string assetName);

        private static AssetLoadRequest LoadAssetLocalAsync(string assetkey)
        {
            return AssetManager.Instance.LoadLocalAssetAsync(assetkey);
        }

        private static AssetLoadRequest LoadAssetAsync(string assetkey)
        {
            return AssetManager.Instance.LoadAsset(assetkey);
        }

        /// <summary>
        /// this function takes the prefabname and preonly with the local load version of it
        /// for loading.
        /// </summary>
        /// <param name="prefabName"></param>
        /// <param name="callback"></param>
        /// <param name="objectPoolLimit"></param>
        public static void PoolLocalPrefab(string prefabName, int numTimes, System.Action<string, bool> callback = null, int objectPoolLimit = kObjectPoolLimit, string poolKey = "")
        {
            // A no-op callback lets the internals call it without null checks; the null load
            // function makes PoolPrefabInternal use LoadAssetLocalAsync.
            callback = callback ?? delegate { };
            
            PoolPrefabsInternal(prefabName, numTimes, callback, objectPoolLimit, null, poolKey);
        }

        public static void PoolPrefab(string prefabName, int numTimes = 1, System.Action<string, bool> callback = null, int objectPoolLimit = kObjectPoolLimit, string poolKey = "")
        {
            callback = callback ?? delegate { };

            PoolPrefabsInternal(prefabName, numTimes, callback, objectPoolLimit, LoadAssetAsync, poolKey);
        }

        /// <summary>
        /// Example: poolKey "ui_" and prefabName "Panel" give "ui_Panel", and an empty poolKey
        /// gives "Panel"; the lambda in PoolPrefabInternal builds the same key.
        /// </summary>
        private static string GetKey(string prefabName, string poolKey)
        {
            string poolingKey = prefabName;
            if (!string.IsNullOrEmpty( poolKey ) )
            {
                poolingKey = poolKey + prefabName;
            }
            return poolingKey;
        }

        private static void PoolPrefabsInternal(string prefabName, int numTimes, System.Action<string, bool> callback, int objectPoolLimit, LoadAsset loadFunc = null, string poolKey = "")
        {
            // Example: numTimes 8 with limit 5 gives 8, so the pool can take every copy made here;
            // numTimes 3 keeps 5.
            objectPoolLimit = Math.Max(numTimes, objectPoolLimit);

            IObjectPool pool = ObjectPoolFactory.GetObjectPool(string.Empty);

            int poolCount = pool.ObjectCount(GetKey(prefabName, poolKey));

            // Example: numTimes 3 with 1 copy pooled reports true once now and starts two loads,
            // whose results arrive in later frames.
            for (int i = 0; i < numTimes; ++i)
            {
                // Check if we already have object in the pool.
                if (i < poolCount)
                {
                    // Success, we have it in the pool.
                    callback(prefabName, true);
                    continue;
                }

                PoolPrefabInternal(prefabName, (success) => {
                    callback(prefabName, success);
                }, objectPoolLimit, loadFunc, poolKey);
            }
        }

        private static void PoolPrefabInternal(string prefabName, System.Action<bool> callback = null, int objectPoolLimit = kObjectPoolLimit, LoadAsset loadFunc = null, string poolKey = "")
        {
            // A null load function selects the local asset load.
            loadFunc = loadFunc ?? LoadAssetLocalAsync;
            callback = callback ?? delegate { };

			// The coroutine runs through CoroutineHelper because this class is not a MonoBehaviour
			// and cannot start one itself.
			CoroutineHelper.StartCoroutine(
				InstantiateObjectAsync(prefabName, loadFunc, 
					(GameObject newObject) => {
                        string poolingKey = prefabName;
                        if (!string.IsNullOrEmpty(poolKey))
                        {
                            poolingKey = poolKey + prefabName;
                        }

						bool success = ObjectPoolFactory.GetObjectPool(string.Empty).AddObject(
							newObject, poolingKey, objectPoolLimit
						);

						// An instance the pool rejects is destroyed rather than left in the scene.
						if (!success && newObject != null)
						{
							GameObject.Destroy(newObject);
						}

                        callback(success);
                }, () => {
                    callback(false);
                })
            );
        }

        private static IEnumerator InstantiateObjectAsync(string prefabName, LoadAsset loadFunc, System.Action<GameObject> callback, System.Action failedCallback)
        {
            // Load the asset resource
            AssetLoadRequest request = loadFunc(prefabName + ".prefab");
            // Wait for the asynchronous operation to finish
            while (!request.IsFinished)
            {
                // Polls IsFinished once per frame.
                yield return null;
            }

            // Instantiate the prefab
            GameObject loadedObject = null;
            if (string.IsNullOrEmpty(request.Error))
            {
                GameObject requestObject = request.Asset<GameObject>();

                // A load with no error but no GameObject asset also fails; no fallback object is
                // made here.
                if (requestObject == null)
                {
                    failedCallback();
                }
                else
                {
                    loadedObject = GameObject.Instantiate(requestObject) as GameObject;
                    callback(loadedObject);
                }
            }
            else
            {
                failedCallback();
            }
        }
    }
}
