/*
 * Keeps the MeshMergeSets that share one group key, material, layer, sorting layer and skinned
 * setting, and opens a new set when the existing ones cannot take a mesh. AddMeshData stages a
 * mesh in the first set that accepts it and returns a MergedMeshData whose set index is that set's
 * position in the list. Later unmerge, disable and re-enable calls are routed back through that
 * index. Merge rebuilds every set in turn.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Belsavel.Core.MeshMerge
{
    public class MeshMergeGroup
    {
        /// <summary>
        /// The position of a set in this list is the MergeSetIndex stored in each MergedMeshData,
        /// so the list must not be reordered.
        /// </summary>
        private List<MeshMergeSet> _mergeSets;
        
        /// <summary>
        /// Building the group builds its first MeshMergeSet at once, which instantiates a holder
        /// object through MeshMergeManager.Instance, so the manager must already exist.
        /// </summary>
        public MeshMergeGroup(Material material, string groupKey, int groupLayer, string groupSortingLayerName, bool isSkinned, bool ignoreWorldBounds)
        {
            GroupMaterial = material;
            GroupKey = groupKey;
            GroupLayer = groupLayer;
            GroupSortingLayerName = groupSortingLayerName;
            GroupIsSkinned = isSkinned;
            GroupIgnoreWorldBounds = ignoreWorldBounds;
            _mergeSets = new List<MeshMergeSet>();
            
            // initial merge set for this group
            CreateNewMeshMergeSet();
        }

        /// <summary>
        /// Returns the live list, not a copy, so the manager can scan each set's deleted and total
        /// counts.
        /// </summary>
        public List<MeshMergeSet> MergeSets
        {
            get
            {
                return _mergeSets;
            }
        }

        public Material GroupMaterial { get; private set; }
        public string GroupKey { get; private set; }
        public int GroupLayer { get; private set; }
        public string GroupSortingLayerName { get; private set; }
        public bool GroupIsSkinned { get; private set; }
        public bool GroupIgnoreWorldBounds { get; private set; }

        /// <summary>
        /// Sets are tried in order until CanAddMeshData is true. If none accepts, mergeSetIndex
        /// ends equal to Count, and the set appended next lands at exactly that index. Example:
        /// with two full sets the loop ends at 2, and the new set becomes _mergeSets[2].
        /// </summary>
        public bool AddMeshData(IMeshData meshData, out MergedMeshData mergedData)
        {
            // find an appropriate merge set
            var mergeSetIndex = 0;
            for (; mergeSetIndex < _mergeSets.Count; mergeSetIndex++)
            {
                var mergeSet = _mergeSets[mergeSetIndex];
                if (mergeSet.CanAddMeshData(meshData))
                {
                    break;
                }
            }
            if (mergeSetIndex >= _mergeSets.Count)
            {
                CreateNewMeshMergeSet();
            }

            var finalMergeSet = _mergeSets[mergeSetIndex];
            // The check is repeated because even a fresh set can refuse a mesh, for example one
            // whose own vertex count reaches MAX_VERTS_PER_MERGE_SET or one without an
            // OriginalMesh. In that case the caller gets false and null.
            if (finalMergeSet.CanAddMeshData(meshData))
            {
                int vertexOffset;
                int vertexCount;
                int triangleOffset;
                int triangleCount;
                // This only stages the mesh and reserves its offsets. Nothing is drawn from it
                // until Merge runs.
                finalMergeSet.AddMeshData(meshData, out vertexOffset, out vertexCount, out triangleOffset, out triangleCount);
                mergedData = new MergedMeshData(GroupKey, mergeSetIndex, vertexOffset, vertexCount, triangleOffset, triangleCount);
                return true;
            }

            mergedData = null;
            return false;
        }

        public void UnmergeMergedMesh(MergedMeshData mergedData)
        {
            // MergeSetIndex is used directly as a list index, so mergedData must come from this
            // group's own AddMeshData.
            var mergeSet = _mergeSets[mergedData.MergeSetIndex];
            if (mergeSet != null)
            {
                mergeSet.UnmergeMergedMesh(mergedData);
            }
        }

        public void DisableMerge(MergedMeshData mergedData)
        {
            var mergeSet = _mergeSets[mergedData.MergeSetIndex];
            if (mergeSet != null)
            {
                mergeSet.DisableMerge(mergedData);
            }
        }

        /// <summary>
        /// meshData must be the same source that mergedData was recorded for. The set ignores the
        /// call when the vertex counts differ.
        /// </summary>
        public void ReenableMerge(MergedMeshData mergedData, IMeshData meshData)
        {
            var mergeSet = _mergeSets[mergedData.MergeSetIndex];
            if (mergeSet != null)
            {
                mergeSet.ReenableMerge(mergedData, meshData);
            }
        }

        /// <summary>
        /// Sets with nothing staged return at once, so a pass that added nothing rebuilds no
        /// meshes.
        /// </summary>
        public void Merge()
        {
            for (var i = 0; i < _mergeSets.Count; i++)
            {
                var mergeSet = _mergeSets[i];
                mergeSet.Merge();
            }
        }

        /// <summary>
        /// Passes on the group's settings so that every set draws with the same material, layer and
        /// sorting layer.
        /// </summary>
        private MeshMergeSet CreateNewMeshMergeSet()
        {
            var mergeSet = new MeshMergeSet(GroupMaterial,
                                            GroupLayer,
                                            GroupSortingLayerName,
                                            GroupKey,
                                            GroupIsSkinned,
                                            GroupIgnoreWorldBounds);
            _mergeSets.Add(mergeSet);
            return mergeSet;
        }
    }
}
