using System;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Items
{
    /// <summary>
    /// A component that loads an item prefab by name through a PrefabLoader, adding one to the
    /// GameObject if none was assigned. The name comes either from a prefix plus an item id or is
    /// passed in directly. A missing name reports through both the success callback, with null, and
    /// the failure callback. The loader is destroyed along with this component.
    /// </summary>
    public class ItemInstantiator : MonoBehaviour
    {
        public GameObject fallbackPrefab;

        [SerializeField]
        private PrefabLoader _instantiator;

        private string _prefabName;
        public string prefix = "item";

        void Awake() 
        {
            if (_instantiator == null)
            {
                _instantiator = gameObject.AddComponent<PrefabLoader>();
            }
            
            // Loads on Awake only if a prefab name is already set; otherwise loading waits for an
            // InstantiateItem call.
            if (string.IsNullOrEmpty(_prefabName))
            {
                return;
            }

            InstantiateItem();
        }

        void OnDestroy()
        {
            if (_instantiator != null)
            {
                // Destroys the loader even when it was assigned in the inspector rather than added
                // in Awake.
                Destroy(_instantiator);
            }
        }

        public string DefaultItemPrefabName(int itemId)
        {
            if (itemId <= 0 || string.IsNullOrEmpty(prefix))
            {
                return null;
            }

            // For example, prefix "item" and id 42 give "item_42". Ids of 0 or less, or an empty
            // prefix, give null.
            return (prefix + "_" + itemId);
        }

        public void StopLoading()
        {
            _instantiator.StopAllCoroutines();
        }

        public void InstantiateItem(int itemId)
        {
            InstantiateItem(itemId, null);
        }

        public void InstantiateItem(int itemId, Action<GameObject> callback, Action failedCallback = null)
        {
            string prefabName = DefaultItemPrefabName(itemId);
            InstantiateItem(prefabName, callback, failedCallback);
        }

        public void InstantiateItem(string prefabName, Action<GameObject> callback, Action failedCallback = null)
        {
            // The name is stored before loading, so a later Awake-style call reuses the last
            // requested prefab.
            _prefabName = prefabName;
            InstantiateItemWithCallback(callback, failedCallback);
        }

        private void InstantiateItem()
        {
            InstantiateItemWithCallback(null, null);
        }

        private void InstantiateItemWithCallback(Action<GameObject> callback, Action failedCallback)
        {
            if (_prefabName != null)
            {
                _instantiator.InstantiateObject(_prefabName, fallbackPrefab, callback, failedCallback);
            }
            else
            {
                if (callback != null)
                {
                    // With no prefab name the success callback receives null and the failure
                    // callback also fires, so callers must handle both being called.
                    callback(null);
                }

                if (failedCallback != null)
                {
                    failedCallback();
                }
            }
        }
    }
}
