using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Belsavel.Core.MeshMerge
{
    public class MeshMergeManager : MonoBehaviour
    {
        private static MeshMergeManager _instance;
        [SerializeField]
        private Vector2 _boundCheckOrigin;
        [SerializeField]
        private Vector2 _maxBoundsForMergeGroup;
        [SerializeField]
        private GameObject _mergeHolderPrefab;
        [SerializeField]
        private Transform _mergedHoldersParent;

        // Key is a group key that is related to the Material and Apparent Bounds. A group will have one or more
        // MeshMergeSet associated. Don't create too big of a group key else we won't have a high chance of merging.
        private Dictionary<string, MeshMergeGroup> _mergeGroups = new Dictionary<string, MeshMergeGroup>();

        private HashSet<MeshMergeComponent> _pendingDelayedMerge = new HashSet<MeshMergeComponent>();
        private Dictionary<MeshMergeComponent, MergedMeshData> _merged = new Dictionary<MeshMergeComponent, MergedMeshData>();


        // Rebalancing Settings
        [SerializeField]
        private float MIN_TIME_BETWEEN_MERGES = 3.0f;
        [SerializeField]
        private float MAX_PERCENTAGE_DELETED_COUNT_PER_MERGESET = 0.4f;
        /// <summary>
        /// 60 frames is about once per second at 60 fps.
        /// </summary>
        private int NUMBER_OF_FRAMES_TO_SKIP_BETWEEN_DELETION_CHECK = 60;

        public const string kIgnoreWorldBoundsTag = "IgnoreWorldBounds";

        public static MeshMergeManager Instance { get; private set; }
        public static bool IsApplicationQuitting { get; private set; }

        public GameObject MergedHolderPrefab 
        { 
            get
            {
                return _mergeHolderPrefab;
            }
        }

        public Transform MergedHoldersParent
        {
            get
            {
                return _mergedHoldersParent;
            }
        }

        private void OnApplicationQuit()
        {
            IsApplicationQuitting = true;
        }

        private void Awake()
        {
            MeshMergeManager.Instance = this;
        }

        private void OnDestroy()
        {
            MeshMergeManager.Instance = null;
            StopAllCoroutines();
        }

        private void Update()
        {
            // The rebuild scan runs only on frames whose number is a multiple of 60.
            if (Time.frameCount % NUMBER_OF_FRAMES_TO_SKIP_BETWEEN_DELETION_CHECK != 0)
            {
                return;
            }

            var groupsEnumerator = _mergeGroups.GetEnumerator();
            while (groupsEnumerator.MoveNext())
            {
                var mergeGroup = groupsEnumerator.Current.Value;
                for (var setIndex = 0; setIndex < mergeGroup.MergeSets.Count; setIndex++)
                {
                    var mergeSet = mergeGroup.MergeSets[setIndex];
                    // A set is rebuilt when at least 40% of its vertices belong to removed pieces
                    // and it holds at least 20% of the cap, 13106.8 vertices. For example, a
                    // 20000-vertex set is rebuilt after 8000 deleted vertices, while a
                    // 10000-vertex set never is.
                    if (mergeSet.DeletedVertexCount >= (mergeSet.TotalVertexCount * MAX_PERCENTAGE_DELETED_COUNT_PER_MERGESET) &&
                        mergeSet.TotalVertexCount >= (MeshMergeSet.MAX_VERTS_PER_MERGE_SET * 0.2f))
                    {
                        RemakeMergeSetInMergeGroup(mergeGroup, setIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Registers a new merge component to be considered for merging in the next delayed merge pass
        /// </summary>
        /// <param name="meshMergeComponent">
        /// Mesh merge component that holds references for the mesh that will be considered for merging. The component
        /// must hold at least one MeshRenderer, and it must be either non static or flagged as merged.
        /// </param>
        public void Register(MeshMergeComponent meshMergeComponent)
        {
            if (!_pendingDelayedMerge.Contains(meshMergeComponent))
            {
                _pendingDelayedMerge.Add(meshMergeComponent);
                // Cancels any pending DelayedMerge so its delay starts over; this also stops any
                // other coroutine running on this manager.
                StopAllCoroutines();
                StartCoroutine(DelayedMerge(MIN_TIME_BETWEEN_MERGES));
            }
        }

        /// <summary>
        /// Removes a merge component from either pending delay merge, or from a merged mesh completely
        /// </summary>
        /// <param name="meshMergeComponent">
        /// Mesh merge component that was carelessly deleted without preparing its corresponding merge mesh
        /// </param>
        public void Unregister(MeshMergeComponent meshMergeComponent)
        {
            if (_pendingDelayedMerge.Contains(meshMergeComponent))
            {
                _pendingDelayedMerge.Remove(meshMergeComponent);
            }
            else if (_merged.ContainsKey(meshMergeComponent))
            {
                // Removes the piece's triangles for good and counts its vertices as deleted, so a
                // later rebuild can drop them.
                var originalRenderer = meshMergeComponent.OriginalMeshRenderer;
                var mergedData = _merged[meshMergeComponent];
                var mergeGroup = GetGroupForGroupKey(mergedData.MergeGroupKey);
                if (mergeGroup != null)
                {
                    mergeGroup.UnmergeMergedMesh(mergedData);
                    if (originalRenderer != null)
                    {
                        originalRenderer.enabled = true;
                    }
                }

                // The entry is removed even when its group is gone, so the component can register
                // again later.
                _merged.Remove(meshMergeComponent);
            }
        }

        /// <summary>
        /// Determines whether or not the mesh merge component has been merged
        /// </summary>
        /// <param name="meshMergeComponent"></param>
        /// <returns></returns>
        public bool IsMerged(MeshMergeComponent meshMergeComponent)
        {
            if (_merged.ContainsKey(meshMergeComponent))
            {
                var mergedData = _merged[meshMergeComponent];
                var mergeGroup = GetGroupForGroupKey(mergedData.MergeGroupKey);
                if (mergeGroup != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Disables the mesh merge for a component.  Mostly used for debug purposes.
        /// </summary>
        /// <param name="meshMergeComponent"></param>
        public void DisableMerge(MeshMergeComponent meshMergeComponent)
        {
            if (_pendingDelayedMerge.Contains(meshMergeComponent))
            {
                _pendingDelayedMerge.Remove(meshMergeComponent);
            }
            else if (_merged.ContainsKey(meshMergeComponent))
            {
                var originalRenderer = meshMergeComponent.OriginalMeshRenderer;
                var mergedData = _merged[meshMergeComponent];
                var mergeGroup = GetGroupForGroupKey(mergedData.MergeGroupKey);
                if (mergeGroup != null)
                {
                    // Unlike Unregister, the entry stays in _merged and nothing is counted as
                    // deleted, so ReenableMerge can later write the piece back into the same slot.
                    mergeGroup.DisableMerge(mergedData);
                    if (originalRenderer != null)
                    {
                        originalRenderer.enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Assumes that the original mesh renderer enabled state is disabled
        /// </summary>
        /// <param name="meshMergeComponent"></param>
        public void ReenableMerge(MeshMergeComponent meshMergeComponent)
        {
            // Still waiting for the delayed merge, so it will be merged anyway.
            if (_pendingDelayedMerge.Contains(meshMergeComponent))
            {
                return;
            }
            
            if (_merged.ContainsKey(meshMergeComponent))
            {
                var originalRenderer = meshMergeComponent.OriginalMeshRenderer;
                var mergedData = _merged[meshMergeComponent];
                var mergeGroup = GetGroupForGroupKey(mergedData.MergeGroupKey);
                // Without a group or renderer the merge is left as it is and the component is not
                // registered again.
                if (mergeGroup != null && originalRenderer != null)
                {
                    mergeGroup.ReenableMerge(mergedData, meshMergeComponent);
                    originalRenderer.enabled = false;
                }
                return;
            }

            // at this point, we don't have enough meat to restore the merge, let's just force it to be registered
            Register(meshMergeComponent);
        }

        private string GetGroupKeyForMaterialAndPosition(Material material,
                                                         Vector3 position,
                                                         int layer,
                                                         string sortingLayer,
                                                         bool isSkinned,
                                                         bool ignoreWorldBounds)
        {
            // Key holds shader and main-texture name, layer and sorting layer, a world-space cell
            // in x and z, and the skinned and ignore-bounds flags. Only meshes whose keys match
            // exactly can share one combined mesh.
            var groupKey = material.shader.name;
            if (material.mainTexture != null)
            {
                groupKey += material.mainTexture.name;
            }
            groupKey += string.Format("{0},{1}:", LayerMask.LayerToName(layer), sortingLayer);

            // The offset is cast to int before the divide. With origin 0 and cell size 10, x =
            // 25.7 gives Ceil(25 / 10) = 3.
            groupKey += Mathf.Ceil((int)(position.x - _boundCheckOrigin.x) / _maxBoundsForMergeGroup.x) + "," + 
                        Mathf.Ceil((int)(position.z - _boundCheckOrigin.y) / _maxBoundsForMergeGroup.y) + ":";
            groupKey += isSkinned.ToString() + ",";
            groupKey += ignoreWorldBounds.ToString();


            return groupKey;
        }

        private MeshMergeGroup GetGroupForMeshRenderer(Renderer meshRenderer, bool isSkinned, bool create = false)
        {
            if (meshRenderer.sharedMaterial == null)
            {
                return null;
            }

            // for skinned, we just lump together most of them, since retaining the z position to merge together doesn't 
            // make sense for skinned meshes. If there is a very large isometric skinned mesh, then we could have a case
            // where one chunk increases # drawn and vertices overall because the objects exceed the max verts and we need
            // to create a new merge set in the first group
            var ignoreWorldBounds = isSkinned;
            // Skinned meshes skip the spatial split: position is forced to zero, so they share the
            // cell-0 key.
            var position = meshRenderer.transform.position;
            
            if (ignoreWorldBounds)
            {
                position = Vector3.zero;
            }
            
            var groupKey = GetGroupKeyForMaterialAndPosition(
                                                             meshRenderer.sharedMaterial, 
                                                             position,
                                                             meshRenderer.gameObject.layer,
                                                             meshRenderer.sortingLayerName,
                                                             isSkinned,
                                                             ignoreWorldBounds);

            if (_mergeGroups.ContainsKey(groupKey))
            {
                return _mergeGroups[groupKey];
            }

            if (create)
            {
                var group = new MeshMergeGroup(meshRenderer.sharedMaterial,
                                               groupKey,
                                               meshRenderer.gameObject.layer,
                                               meshRenderer.sortingLayerName,
                                               isSkinned,
                                               ignoreWorldBounds);
                _mergeGroups[groupKey] = group;
                return group;
            }

            return null;
        }

        private MeshMergeGroup GetGroupForGroupKey(string groupKey)
        {
            MeshMergeGroup group = null;

            _mergeGroups.TryGetValue(groupKey, out group);
            return group;
        }

        private IEnumerator DelayedMerge(float delaySeconds)
        {
            // Components registered during this wait join the same pass, because the coroutine
            // reads the set only after the wait.
            yield return new WaitForSeconds(delaySeconds);

            var pendingEnumerator = _pendingDelayedMerge.GetEnumerator();
            while (pendingEnumerator.MoveNext())
            {
                var meshMergeComponent = pendingEnumerator.Current;

                var originalMeshRenderer = meshMergeComponent.OriginalMeshRenderer;
                var meshData = (IMeshData)meshMergeComponent;
                // Skipped components are still cleared below, so they are not retried until they
                // call Register again.
                if (meshData == null || meshData.OriginalMesh == null)
                {
                    continue;
                }

                var mergeGroup = GetGroupForMeshRenderer(originalMeshRenderer, meshData.IsSkinned, create: true);
                if (mergeGroup != null)
                {
                    MergedMeshData mergedData = null;
                    if (mergeGroup.AddMeshData(meshData, out mergedData))
                    {
                        if (mergedData != null)
                        {
                            _merged[meshMergeComponent] = mergedData;
                            // The source renderer is hidden only after it has a slot, so a mesh
                            // that did not fit keeps drawing itself.
                            originalMeshRenderer.enabled = false;
                        }
                    }
                }
            }

            // Every group is merged, but sets with nothing staged return early.
            var enumeratorMergeGroups = _mergeGroups.GetEnumerator();
            while (enumeratorMergeGroups.MoveNext())
            {
                var meshMergeGroup = enumeratorMergeGroups.Current.Value;
                meshMergeGroup.Merge();
            }

            _pendingDelayedMerge.Clear();
        }

        private void RemakeMergeSetInMergeGroup(MeshMergeGroup mergeGroup, int mergeSetIndex)
        {
            // Collects every component placed in this set. A rebuild gives them new, packed
            // offsets, while disabled-but-kept pieces still take space.
            var luEnumerator = _merged.GetEnumerator();
            var mergedMeshDatas = new Dictionary<IMeshData, MergedMeshData>();
            while (luEnumerator.MoveNext())
            {
                var keyValuePair = luEnumerator.Current;
                var meshMergeComponent = keyValuePair.Key;
                var mergedData = luEnumerator.Current.Value;

                if (mergedData.MergeGroupKey == mergeGroup.GroupKey && mergedData.MergeSetIndex == mergeSetIndex)
                {
                    var meshData = (IMeshData)meshMergeComponent;
                    mergedMeshDatas.Add(meshData, mergedData);
                }
            }
            var mergeSet = mergeGroup.MergeSets[mergeSetIndex];
            mergeSet.RecreateFromMergedDatas(mergedMeshDatas);
        }
    }
}
