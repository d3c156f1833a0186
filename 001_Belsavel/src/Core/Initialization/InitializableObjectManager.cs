using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core.Initialization
{
    /// <summary>
    /// Brings in a prefab of managers and initializes the IInitializable components in it.
    /// </summary>
    public static class InitializableObjectManager
    {
        /// <summary>
        /// Before login the components get InitializeBeforeLogin, after it Initialize. onComplete
        /// runs once each has finished or failed; at once when the prefab is missing or holds none.
        /// </summary>
        public static void InstantiateAndInitializeObjects(string prefabPath, bool didLogin, Transform parent, Action onComplete)
        {
            GameObject prefab = Resources.Load(prefabPath) as GameObject;
            if (prefab == null)
            {
                Debug.LogWarning("InitializableObjectManager: no prefab at " + prefabPath);
                onComplete();
                return;
            }

            GameObject instance = (GameObject)UnityEngine.Object.Instantiate(prefab, parent);
            instance.name = prefab.name;

            var initializables = new List<IInitializable>(instance.GetComponentsInChildren<IInitializable>());
            foreach (IInitializable initializable in initializables)
            {
                if (didLogin)
                {
                    initializable.Initialize();
                }
                else
                {
                    initializable.InitializeBeforeLogin();
                }
            }

            CoroutineHelper.StartCoroutine(WaitForInitialization(initializables, onComplete));
        }

        private static IEnumerator WaitForInitialization(List<IInitializable> initializables, Action onComplete)
        {
            yield return new WaitForInitialization(initializables);
            onComplete();
        }
    }
}
