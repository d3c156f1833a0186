/*
 * Gives a GameObject hierarchy group control over merging. On Awake it adds a MeshMergeComponent
 * to each renderer object under Target that lacks one and remembers those components. Register,
 * Unregister, DisableMerge and ReenableMerge then pass the same call to each remembered component
 * or to MeshMergeManager. Derived classes change Target or add setup by overriding HandleAwake and
 * HandleOnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core.MeshMerge
{
    /// <summary>
    /// Provides implementation for merge controls in situations where multiple MeshMergeComponents need to be merged
    /// together at the same time.
    /// </summary>
    public class MeshMergeControllerBase : MonoBehaviour
    {
        private bool _hasDisabledMerge = false;
        /// <summary>
        /// Incremented by each DisableMerge call and read by ReenableMerge.
        /// </summary>
        private int DisableMergeRefCount { get; set; }

        /// <summary>
        /// Root whose renderers are scanned; when it is null, RefreshMeshMergeComponents does
        /// nothing. The default HandleAwake sets it to this GameObject.
        /// </summary>
        protected GameObject Target { get; set; }

        private List<MeshMergeComponent> _meshMergeComponents = new List<MeshMergeComponent>();

        private void Awake()
        {
            _hasDisabledMerge = false;
            HandleAwake();
        }
        /// <summary>
        /// Unity's Awake() was marked final to insure the required base class functionality was done first. 
        /// Derived classes can override this message to preform whatever functionality they need.
        /// </summary>
        protected virtual void HandleAwake()
        {
            Target = gameObject;
            RefreshMeshMergeComponents();
        }

        private void OnDestroy()
        {
            HandleOnDestroy();
        }
        protected virtual void HandleOnDestroy()
        {
        }

        public void RefreshMeshMergeComponents()
        {
            if (Target != null)
            {
                // This GetComponentsInChildren overload includes Target itself but skips inactive
                // objects, so renderers on inactive children are not picked up.
                MeshRenderer[] allMeshRenderers = Target.GetComponentsInChildren<MeshRenderer>();
                SkinnedMeshRenderer[] allSkinnedMeshRenderers = Target.GetComponentsInChildren<SkinnedMeshRenderer>();

                // Mesh renderers fill the front of the combined array and skinned renderers follow
                // at offset allMeshRenderers.Length; e.g. 3 and 2 renderers fill slots 0–2 and
                // 3–4.
                Renderer[] allRenderers = new Renderer[allMeshRenderers.Length + allSkinnedMeshRenderers.Length];
                if (!allMeshRenderers.IsEmpty())
                {
                    allMeshRenderers.CopyTo(allRenderers, 0);
                }
                if (!allSkinnedMeshRenderers.IsEmpty())
                {
                    allSkinnedMeshRenderers.CopyTo(allRenderers, allMeshRenderers.Length);
                }

                for (int i = 0; i < allRenderers.Length; ++i)
                {
                    // Only newly added components enter the list; objects that already carry one
                    // are neither given a second component nor tracked, so a repeated refresh adds
                    // nothing for them.
                    if (!allRenderers[i].gameObject.GetComponent(typeof(MeshMergeComponent)))
                    {
                        _meshMergeComponents.Add(allRenderers[i].gameObject.AddComponent(typeof (MeshMergeComponent)) as MeshMergeComponent);
                    }
                }
            }
        }

        public void Register()
        {
            if (MeshMergeManager.Instance == null)
            {
                return;
            }

            for (int i = 0; i < _meshMergeComponents.Count; ++i)
            {
                // Inactive objects are skipped here, but Unregister below has no such filter.
                if (_meshMergeComponents[i] != null && _meshMergeComponents[i].gameObject.activeInHierarchy)
                {
                    MeshMergeManager.Instance.Register(_meshMergeComponents[i]);
                }
            }
        }

        public void Unregister()
        {
            if (MeshMergeManager.Instance == null)
            {
                return;
            }
            for (int i = 0; i < _meshMergeComponents.Count; ++i)
            {
                if (_meshMergeComponents[i] != null)
                {
                    MeshMergeManager.Instance.Unregister(_meshMergeComponents[i]);
                }
            }
        }

        public void DisableMerge()
        {
            _hasDisabledMerge = true;
            DisableMergeRefCount += 1;

            for (int i = 0; i < _meshMergeComponents.Count; ++i)
            {
                if (_meshMergeComponents[i] != null)
                {
                    _meshMergeComponents[i].DisableMerge();
                }
            }
        }

        public void ReenableMerge()
        {
            // This count branch runs only while DisableMerge has not been called since Awake; it
            // returns while the count stays positive and floors the count at zero.
            if (!_hasDisabledMerge)
            {
                DisableMergeRefCount -= 1;

                if (DisableMergeRefCount > 0)
                {
                    return;
                }
                else if (DisableMergeRefCount < 0)
                {
                    DisableMergeRefCount = 0;
                }
            }

            for (int i = 0; i < _meshMergeComponents.Count; ++i)
            {
                if (_meshMergeComponents[i] != null)
                {
                    _meshMergeComponents[i].ReenableMerge();
                }
            }
        }
    }
}
