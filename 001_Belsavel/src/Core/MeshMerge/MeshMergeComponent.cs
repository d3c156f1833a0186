/*
 * Tracks one renderer's mesh for merging and keeps the global MeshMergeManager informed of the
 * object's lifecycle. Awake finds a MeshRenderer or, failing that, a SkinnedMeshRenderer and reads
 * its shared mesh. OnEnable registers with the manager the first time and asks it to re-enable
 * merging on later enables, while OnDisable and OnDestroy withdraw it. Every call to the manager
 * is skipped when no manager instance exists.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Core.MeshMerge
{
    public class MeshMergeComponent : MonoBehaviour, IMeshData
    {
        public Mesh OriginalMesh { get; private set; }
        public Renderer OriginalMeshRenderer { get; private set; }

        public bool IsSkinned { get; private set; }
        public bool IsRegisteredForMerge { get; private set; }

        private void Awake()
        {
            // A plain MeshRenderer is preferred, and the skinned renderer is checked only when
            // none is present; with neither, the component removes itself and reads no mesh.
            OriginalMeshRenderer = gameObject.GetComponent<MeshRenderer>();
            if (OriginalMeshRenderer == null)
            {
                OriginalMeshRenderer = (Renderer)gameObject.GetComponent<SkinnedMeshRenderer>();
                if (OriginalMeshRenderer != null)
                {
                    IsSkinned = true;
                }
                else
                {
                    Destroy(this);
                    return;
                }
            }

            if (!IsSkinned)
            {
                MeshFilter meshFilter = gameObject.GetComponent<MeshFilter>();
                OriginalMesh = meshFilter.sharedMesh;
            }
            else
            {
                OriginalMesh = ((SkinnedMeshRenderer)OriginalMeshRenderer).sharedMesh;
            }
            
        }

        private void OnEnable()
        {
            if (MeshMergeManager.Instance == null)
            {
                return;
            }

            // The flag is set only after registration happens, so a component enabled before the
            // manager exists is registered on a later enable rather than re-enabled.
            if (!IsRegisteredForMerge)
            {
                MeshMergeManager.Instance.Register(this);
                IsRegisteredForMerge = true;
            }
            else
            {
                MeshMergeManager.Instance.ReenableMerge(this);
            }
        }

        /// <summary>
        /// By default, MonoBehaviour includes an OnDisable event that makes it easy to query when a 
        /// GameObject is suspended. However, we currently overload it to 
        /// make sure that meshes aren't being merged when this GameObject is 'disabled'.
        /// </summary>
        private void OnDisable()
        {
            DisableMerge();
        }

        private void OnDestroy()
        {
            if (MeshMergeManager.Instance == null)
            {
                return;
            }

            // Only components that reached Register are removed from the manager.
            if (IsRegisteredForMerge)
            {
                MeshMergeManager.Instance.Unregister(this);
            }
        }

        public bool IsMerged()
        {
            if (MeshMergeManager.Instance == null)
            {
                return false;
            }

            return MeshMergeManager.Instance.IsMerged(this);
        }

        public void DisableMerge()
        {
            if (MeshMergeManager.Instance == null)
            {
                return;
            }

            // While the application is quitting, the manager is not asked to disable merging.
            if (IsRegisteredForMerge && !MeshMergeManager.IsApplicationQuitting)
            {
                MeshMergeManager.Instance.DisableMerge(this);
            }
        }

        public void ReenableMerge()
        {
            if (MeshMergeManager.Instance == null)
            {
                return;
            }

            if (IsRegisteredForMerge)
            {
                MeshMergeManager.Instance.ReenableMerge(this);
            }
        }
    }
}
