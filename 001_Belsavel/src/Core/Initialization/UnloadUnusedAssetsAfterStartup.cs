/*
 * Once the referenced feature preloader reports that its features have finished loading, unloads
 * the asset bundles listed in SharedConstants, then calls Resources.UnloadUnusedAssets and removes
 * this component. Bundles that cannot be unloaded yet are retried once a second until none remain
 * or the timeout passes. Without a preloader the component destroys itself in Start and unloads
 * nothing.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.AppConstants;
using UnityEngine;

namespace Belsavel.Core.Initialization
{
    /// <summary>
    /// This class is responsible for unloading all assetbundle assets and other unity assets that are unused.
    /// The FeaturePreloadingBehaviour should be referenced so that it can be used to invoke this class after it is done.
    /// </summary>
    public class UnloadUnusedAssetsAfterStartup : MonoBehaviour
    {
        [SerializeField]
        private FeaturePreloadingBehaviour _featurePreloader;
        /// <summary>
        /// The deadline for retrying bundles, added to TimeUtils.Now; it is 120 by default.
        /// </summary>
        [SerializeField]
        private long _timeOutSeconds = 2 * 60;

        private void Start()
        {
            if (_featurePreloader != null)
            {
                _featurePreloader.OnFeaturesFinishedLoading.AddListener(HandleFeaturesFinishedLoading);
            }
            else
            {
                Destroy(this);
            }
        }

        private void OnDestroy()
        {
            if (_featurePreloader != null)
            {
                _featurePreloader.OnFeaturesFinishedLoading.RemoveListener(HandleFeaturesFinishedLoading);
            }
        }

        private void HandleFeaturesFinishedLoading()
        {
            if (_featurePreloader != null)
            {
                // Removing the listener here makes the unload run only once, even if the event
                // fires again.
                _featurePreloader.OnFeaturesFinishedLoading.RemoveListener(HandleFeaturesFinishedLoading);
            }
            
            StartCoroutine(UnloadUnused());
        }

        private IEnumerator UnloadUnused()
        {
            // Bundles are removed from this list itself as they unload; no copy is made here.
            var assetBundlesToUnload = SharedConstants.Instance.AssetBundlesToUnload;
            var assetBundlesSuccessfullyUnloaded = new List<string>();

            var timeOutTime = TimeUtils.Now + _timeOutSeconds;
            while (assetBundlesToUnload.Count > 0 && timeOutTime >= TimeUtils.Now)
            {
                // Names that unloaded are collected first and removed after the pass, so the list
                // does not change while the index loop walks it.
                assetBundlesSuccessfullyUnloaded.Clear();
                for (int i = 0; i < assetBundlesToUnload.Count; i++)
                {
                    if (AssetManager.Instance.UnloadAndRemoveAssetBundleIfPossible(assetBundlesToUnload[i]))
                    {
                        assetBundlesSuccessfullyUnloaded.Add(assetBundlesToUnload[i]);
                    }
                }

                for (int i = 0; i < assetBundlesSuccessfullyUnloaded.Count; i++)
                {
                    assetBundlesToUnload.Remove(assetBundlesSuccessfullyUnloaded[i]);
                }

                yield return new WaitForSeconds(1);
            }

            // A passed deadline is logged, but unused assets are still unloaded below either way.
            if (timeOutTime < TimeUtils.Now)
            {
                S8Debug.LogError("ERROR: We reached the timeout when unloading AssetBundleRequests/AssetBundles. [PS2928]");
            }
            
            Resources.UnloadUnusedAssets();
            Destroy(this);
        }
    }
}
