/*
 * Puts a loaded material on a renderer through an AssetManager load run in a coroutine hosted on
 * this component. When placed on an object with a material name set, it shows the shared
 * placeholder from Resources right away and swaps in the loaded material if the load succeeds. The
 * static helpers add the component on demand to host the coroutine for callers that pass a name
 * and a callback.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Core
{
    public class MaterialLoader : MonoBehaviour
    {
        /// <summary>
        /// Loaded from Resources once and shared by every instance as the placeholder shown while a
        /// load is pending.
        /// </summary>
        private static Material _defaultClearMaterial;

        [SerializeField]
        private string _materialNameToLoad;

        private Renderer _rendererToApplyMaterialTo;
        /// <summary>
        /// Set when the callback runs, so later enables do not load again; if the load failed, the
        /// placeholder stays.
        /// </summary>
        private bool _didFinishLoading;

        private void OnEnable()
        {
            // Without a Renderer on the same object nothing is loaded and the flag stays unset, so
            // the check repeats on the next enable.
            if (!_didFinishLoading && _materialNameToLoad != null)
            {
                _rendererToApplyMaterialTo = base.GetComponent<Renderer>();
                if (_rendererToApplyMaterialTo == null)
                {
                    return;
                }
                if (_defaultClearMaterial == null)
                {
                    _defaultClearMaterial = Resources.Load("default_material") as Material;
                }

                _rendererToApplyMaterialTo.material = _defaultClearMaterial;
                StartCoroutine(LoadMaterialAsync(_materialNameToLoad,
                    (Material loadedMaterial) =>
                    {
                        _didFinishLoading = true;
                        if (loadedMaterial != null)
                        {
                            _rendererToApplyMaterialTo.material = loadedMaterial;
                        }
                    }));
            }
        }

        public static void LoadMaterialOnObjectWithRenderer(GameObject onObject, string materialName, MeshRenderer meshRenderer,
            Action<Material> callback = null)
        {
            if (meshRenderer == null)
            {
                return;
            }
            if (onObject == null)
            {
                return;
            }

            // The placeholder is applied only when the renderer has no material, so an existing
            // material stays visible until the load replaces it.
            if (meshRenderer.material == null)
            {
                if (_defaultClearMaterial == null)
                {
                    _defaultClearMaterial = Resources.Load("default_material") as Material;
                }

                meshRenderer.material = _defaultClearMaterial;
            }

            LoadMaterialOnObject(onObject, materialName,
            (Material material) =>
            {
                // On a failed load the renderer keeps its current material, but the caller's
                // callback still runs and receives null.
                if (material != null)
                {
                    meshRenderer.material = material;
                }
                if (callback != null)
                {
                    callback(material);
                }
            }
            );
        }

        public static void LoadMaterialOnObject(GameObject onObject, string materialName, Action<Material> callback)
        {
            // The component exists only to run the coroutine; reusing an existing one lets several
            // loads share it.
            var materialLoader = onObject.GetOrAddComponent<MaterialLoader>();
            materialLoader.LoadMaterial(materialName, callback);
        }

        private void LoadMaterial(string materialName, Action<Material> callback)
        {
            StartCoroutine(LoadMaterialAsync(materialName, callback));
        }

        private IEnumerator LoadMaterialAsync(string materialName, Action<Material> callback)
        {
            // ".mat" is appended, so callers pass the name without an extension.
            var request = AssetManager.Instance.LoadAsset(materialName + ".mat", null, true);
            yield return StartCoroutine(request);
            Material material = null;
            // The material stays null on an error or when the asset is not a Material, and the
            // callback is called in every case.
            if (string.IsNullOrEmpty(request.Error))
            {
                material = request.Asset<Material>();
            }
            if (callback != null)
            {
                callback(material);
            }
        }
    }
}
