using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// Instantiates a prefab under its own transform, taking a pooled copy first and otherwise
    /// loading the asset asynchronously.
    /// </summary>
    public class PrefabLoader : MonoBehaviour
    {
        [SerializeField] private string _prefabName;
        [SerializeField] private GameObject _fallbackPrefab;
        [SerializeField] private bool _worldPositionStays;
        [SerializeField] private string _objectPoolKey = string.Empty;
        private string _objectPoolingPrefix = string.Empty;
        /// <summary>
        /// Default pool limit of 1 when objects are handed back through the instance DestroyObject
        /// overload.
        /// </summary>
        private int _objectPoolingLimit = 1;
        private System.Action<GameObject> _callback;
        private System.Action _failedCallback;
        private bool _isLoading;
        private bool _wasDisabled;
        private static PrefabGCManager _gcManager;

        #region Events
        public static event PrefabLoaderFailureEventHandler LoadFailed;
        #endregion

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
        }

        private static PrefabGCManager GCManager
        {
            get
            {
                if (_gcManager == null)
                {
                    _gcManager = new PrefabGCManager();
                }
                return _gcManager;
            }
        }

        /// <summary>
        /// A prefab name set in the inspector starts loading as soon as the component wakes.
        /// </summary>
        protected virtual void Awake()
        {
            if (string.IsNullOrEmpty(_prefabName) == false)
            {
                InstantiateObject();
            }
        }

        /// <summary>
        /// Disabling the object stops its coroutines, so a load that was in flight when disabled is
        /// started again on re-enable.
        /// </summary>
        private void OnEnable()
        {
            if (_isLoading && _wasDisabled)
            {
                InstantiateObject();
            }
            _wasDisabled = false;
        }

        private void OnDisable()
        {
            _wasDisabled = true;
        }

        public static void InitializeGC()
        {
            GCManager.InitializeCoroutines();
        }

        #region IPrefabLoadRequest
        public IPrefabLoadRequest LastLoadRequest
        {
            get;
            private set;
        }

        public string ObjectPoolKey
        {
            get
            {
                return _objectPoolKey;
            }

            set
            {
                _objectPoolKey = value;
            }
        }

        public string ObjectPoolingPrefix
        {
            get
            {
                return _objectPoolingPrefix;
            }

            set
            {
                _objectPoolingPrefix = value;
            }
        }

        public int ObjectPoolingLimit
        {
            get
            {
                return _objectPoolingLimit;
            }

            set
            {
                _objectPoolingLimit = value;
            }
        }

        /// <summary>
        /// Stores the arguments so that a restart from OnEnable reuses the same name, fallback and
        /// callbacks.
        /// </summary>
        public IPrefabLoadRequest InstantiateObject(string prefabName, GameObject fallbackPrefab, System.Action<GameObject> callback, System.Action failedCallback = null)
        {
            _prefabName = prefabName;
            _fallbackPrefab = fallbackPrefab;
            _callback = callback;
            _failedCallback = failedCallback;
            return InstantiateObject();
        }

        /// <summary>
        /// Keeps the fallback prefab already configured on this loader.
        /// </summary>
        public IPrefabLoadRequest InstantiateObject(string prefabName, System.Action<GameObject> callback, System.Action failedCallback = null)
        {
            return InstantiateObject(prefabName, _fallbackPrefab, callback, failedCallback);
        }

        public void DestroyObject(GameObject obj, string prefabName)
        {
            DestroyObject(obj, ObjectPoolingPrefix + prefabName, ObjectPoolingLimit);
        }

        /// <summary>
        /// A null limits table destroys the object outright; a key missing from the table gives a
        /// limit of 0.
        /// </summary>
        public static void DestroyObject(GameObject obj, string poolKey, Dictionary<string, int> poolLimits)
        {
            if (poolLimits == null)
            {
                GameObject.Destroy(obj);
            }
            else
            {
                DestroyObject(obj, poolKey, poolLimits.GetValueOrDefault(poolKey));
            }
        }

        /// <summary>
        /// The object goes back to the pool when the pool accepts it and is destroyed otherwise; a
        /// null object is never passed to Destroy.
        /// </summary>
        public static void DestroyObject(GameObject obj, string poolKey, int poolLimit = 1, string objectPoolKey = "")
        {
            bool success = false;
            if (ObjectPoolFactory.GetObjectPool(objectPoolKey) != null)
            {
                success = ObjectPoolFactory.GetObjectPool(objectPoolKey).AddObject(obj, poolKey, poolLimit);
            }

            if (!success && obj != null)
            {
                GameObject.Destroy(obj);
            }
        }

        /// <summary>
        /// Empty name or null target fails at once. A pooled copy is handed to the callback without
        /// being parented to onObject; otherwise a loader is added to onObject, which drops
        /// failedCallback and uses that loader's own pool key and prefix.
        /// </summary>
        public static IPrefabLoadRequest InstantiateOnObject(GameObject onObject, string prefabName, System.Action<GameObject> callback, string objectPoolPrefx = "", string objectPoolKey = "", System.Action failedCallback = null)
        {
            if (string.IsNullOrEmpty(prefabName) || onObject == null)
            {
                if (failedCallback != null)
                    failedCallback();

                return NullPrefabLoadRequest.Instance;
            }

            GameObject pickUpObject = ObjectPoolFactory.GetObjectPool(objectPoolKey).InstantiateOnObject(onObject, objectPoolPrefx + prefabName);
            if (pickUpObject != null)
            {
                callback = callback ?? delegate { };
                callback(pickUpObject);

                return NullPrefabLoadRequest.Instance;
            }

            PrefabLoader loader = onObject.GetOrAddComponent<PrefabLoader>();
            return loader.InstantiateObject(prefabName, callback, null);
        }

        public void CancelInstantiation()
        {
            if (_isLoading)
            {
                // Stops every coroutine on this loader, not only the current load.
                StopAllCoroutines();

                _isLoading = false;
            }
        }
        #endregion

        private IPrefabLoadRequest InstantiateObject()
        {
            // Coroutines cannot start on an inactive component, so the load fails right away.
            if (!isActiveAndEnabled)
            {
                if (_failedCallback != null)
                _failedCallback();

                return NullPrefabLoadRequest.Instance;
            }
            
            // Pool keys are the prefix joined to the name, e.g. prefix "ui_" and name "Button"
            // give "ui_Button".
            GameObject pickUpObject = ObjectPoolFactory.GetObjectPool(ObjectPoolKey).InstantiateObject(ObjectPoolingPrefix + _prefabName);
            if (pickUpObject != null)
            {
                pickUpObject.transform.SetParent(transform, _worldPositionStays);
                if (_callback != null)
                {
                    _callback(pickUpObject);
                }
            }
            else
            {		
                StartCoroutine(InstantiateObjectAsync(_prefabName, _fallbackPrefab, _worldPositionStays, _callback, _failedCallback));
            }

            // A new request is returned even when a pooled copy was delivered synchronously; in
            // that case IsLoading is already false.
            LastLoadRequest = new PrefabLoadRequest(this);
            return LastLoadRequest;
        }

        private IEnumerator InstantiateObjectAsync(string prefabName, GameObject fallbackPrefab, bool worldPositionStays, System.Action<GameObject> callback, System.Action failedCallback)
        {
            _isLoading = true;

            // Load the asset resource
            AssetLoadRequest request = AssetManager.Instance.LoadAsset(prefabName + ".prefab");
            // Wait for the asynchronous operation to finish
            while (request.MoveNext())
            {
               // Waits one frame per step until the asset request is done.
               yield return null;
            }

            _isLoading = false;
            // Instantiate the prefab
            GameObject obj = null;
            if (string.IsNullOrEmpty(request.Error))
            {
                GameObject requestObject = request.Asset<GameObject>();
                if (requestObject != null)
                {
                    obj = GameObject.Instantiate(requestObject) as GameObject;
                }
            }

            // Failure still yields an object: listeners and failedCallback are notified, then the
            // fallback, or an empty GameObject, goes to callback.
            if (obj == null)
            {
                OnLoadFailed(new PrefabLoaderFailureEventArgs(prefabName));

                if (failedCallback != null)
                    failedCallback();

                obj = InstantiateFallbackPrefab(fallbackPrefab);
            }

            obj.transform.SetParent(transform, worldPositionStays);

            // Track the prefab so it can be garbage collected when not used for a long time
            GCManager.Track(prefabName, obj);

            if (callback != null)
            {
                callback(obj);
            }
        }

        private void OnLoadFailed(PrefabLoaderFailureEventArgs eventArgs)
        {
            if (LoadFailed != null)
            {
                LoadFailed(this, eventArgs);
            }
        }

        private GameObject InstantiateFallbackPrefab(GameObject fallbackPrefab)
        {
            if (fallbackPrefab != null)
            {
                return GameObject.Instantiate(fallbackPrefab) as GameObject;
            }
            else
            {
                // Empty GameObject so that callers always receive a non-null object.
                return new GameObject();
            }
        }
    }
}
