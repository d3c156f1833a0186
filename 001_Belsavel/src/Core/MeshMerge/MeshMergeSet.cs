/*
 * Owns one combined mesh on its own holder object and packs source meshes into it, keeping the
 * vertex total below MAX_VERTS_PER_MERGE_SET. AddMeshData only stages a source and reserves its
 * vertex and index ranges by advancing running totals. Merge then combines the current combined
 * mesh plus every staged source into a fresh mesh. DisableMerge and ReenableMerge hide or restore
 * one slice in place by rewriting its triangle indices, and UnmergeMergedMesh also counts the
 * slice as deleted. Hidden slices keep occupying space until RecreateFromMergedDatas repacks the
 * surviving sources from zero and resets the deleted counts.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core.MeshMerge
{
    /// <summary>
    /// We don't want to create super-gigantic meshes, since all verts need to be processed each frame in unity.
    /// Therefore we allow for this object to hold a cap on the # of vertices.
    /// </summary>
    public class MeshMergeSet
    {
        /// <summary>
        /// Fixed local bounds, a 1000-unit cube centred on the local origin, assigned to skinned
        /// renderers in place of recalculated bounds when world bounds are ignored.
        /// </summary>
        private static Bounds MAX_BOUNDS = new Bounds(Vector3.zero, new Vector3(1000.0f, 1000.0f, 1000.0f));

        /// <summary>
        /// CanAddMeshData compares strictly. Example: a total of 65000 plus a 500-vertex mesh is
        /// accepted (65500), while plus 600 is refused (65600).
        /// </summary>
        public const int MAX_VERTS_PER_MERGE_SET = 65534;

        /// <summary>
        /// Sources added since the last Merge, cleared at its end. It also stops the same source
        /// being reserved twice in this set before a merge.
        /// </summary>
        private HashSet<IMeshData> _meshDatasStagedForMerge;
        private bool _isSkinned;
        /// <summary>
        /// Assigned only for skinned sets. Non-skinned sets keep false and always recalculate
        /// bounds from vertices.
        /// </summary>
        private bool _ignoreWorldBounds;
        private SkinnedMeshRenderer _skinnedMeshRenderer;
        /// <summary>
        /// True once this set has built CombinedMesh itself. Before that, CombinedMesh is whatever
        /// the prefab's filter or renderer held, and Merge must not destroy it.
        /// </summary>
        private bool _ownsCombinedMesh;
        
        public MeshMergeSet(Material material, int layer, string sortingLayerName, string groupKey, bool isSkinned, bool ignoreWorldBounds)
        {
            _isSkinned = isSkinned;

            _meshDatasStagedForMerge = new HashSet<IMeshData>();

            // Requires MeshMergeManager.Instance with its holder prefab and holder parent
            // assigned. Each set gets its own holder object.
            MergedHolder = GameObject.Instantiate(MeshMergeManager.Instance.MergedHolderPrefab).transform;
            MergedHolder.parent = MeshMergeManager.Instance.MergedHoldersParent.transform;
            if (!_isSkinned)
            {
                var mergedMeshRenderer = MergedHolder.gameObject.GetOrAddComponent<MeshRenderer>();
                mergedMeshRenderer.sharedMaterial = material;

                var meshFilter = MergedHolder.gameObject.GetOrAddComponent<MeshFilter>();
                // This may be a mesh carried by the prefab, or null. Merge and DisableMerge check
                // for null.
                CombinedMesh = meshFilter.sharedMesh;
            }
            else
            {
                _skinnedMeshRenderer = MergedHolder.gameObject.GetOrAddComponent<SkinnedMeshRenderer>();
                _skinnedMeshRenderer.sharedMaterial = material;

                
                CombinedMesh = _skinnedMeshRenderer.sharedMesh;

                _ignoreWorldBounds = ignoreWorldBounds;
            }
            
            MergedHolder.gameObject.SetLayerRecursively(layer);
            MergedHolder.gameObject.SetSortingLayerInChildren(sortingLayerName);
            MergedHolder.gameObject.name = "Merged_" + groupKey;
        }

        public Transform MergedHolder { get; private set; }

        public Mesh CombinedMesh { get; private set; }

        /// <summary>
        /// Running totals of reserved vertices and triangle indices, not triangles. They include
        /// unmerged slices until RecreateFromMergedDatas subtracts the deleted counts.
        /// </summary>
        public int TotalVertexCount { get; private set; }
        public int TotalTriangleCount { get; private set; }
        /// <summary>
        /// Sizes of unmerged slices that still take up space in CombinedMesh. The manager rebuilds
        /// a set once these reach a set share of the totals.
        /// </summary>
        public int DeletedVertexCount { get; private set; }
        public int DeletedTriangleCount { get; private set; }

        public bool CanAddMeshData(IMeshData meshData)
        {
            return !_meshDatasStagedForMerge.Contains(meshData) &&
                   meshData.OriginalMesh != null && 
                   meshData.IsSkinned == _isSkinned && 
                   (TotalVertexCount + meshData.OriginalMesh.vertexCount) < MAX_VERTS_PER_MERGE_SET;
        }

        /// <summary>
        /// Reserves the next ranges at the current totals. Example: with totals of 100 vertices and
        /// 300 indices, a mesh with 24 vertices and 36 indices gets offsets 100 and 300, and the
        /// totals become 124 and 336. A refused mesh gets all-zero outputs and changes nothing.
        /// </summary>
        public void AddMeshData(IMeshData meshData, out int vertexOffset, out int vertexCount, out int triangleOffset, out int triangleCount)
        {
            // make sure we can fit those verts into a merge!
            if (!CanAddMeshData(meshData))
            {
                vertexOffset = 0;
                vertexCount = 0;
                triangleOffset = 0;
                triangleCount = 0;
                return;
            }

            _meshDatasStagedForMerge.Add(meshData);
            vertexOffset = TotalVertexCount;
            vertexCount = meshData.OriginalMesh.vertexCount;
            triangleOffset = TotalTriangleCount;
            // triangles.Length counts indices, three per triangle, so triangleCount and every
            // triangle offset here are positions in the index array.
            triangleCount = meshData.OriginalMesh.triangles.Length;
            TotalVertexCount += meshData.OriginalMesh.vertexCount;
            TotalTriangleCount += triangleCount;
        }

        /// <summary>
        /// Hides the slice the same way DisableMerge does, and also records its size as deleted,
        /// which feeds the manager's rebuild check. The vertices stay in CombinedMesh.
        /// </summary>
        public void UnmergeMergedMesh(MergedMeshData mergedData)
        {
            DisableMerge(mergedData);

            DeletedVertexCount += mergedData.VertexCount;
            DeletedTriangleCount += mergedData.TriangleCount;
        }

        public void DisableMerge(MergedMeshData mergedData)
        {
            if (CombinedMesh == null)
            {
                return;
            }

            var vertexOffset = mergedData.VertexOffset;
            var vertexCount = mergedData.VertexCount;

            // A slice that was reserved but not yet merged lies past the end of CombinedMesh, so
            // there is nothing to hide yet.
            if (CombinedMesh.vertexCount < (vertexOffset + vertexCount))
            {
                return;
            }
            
            var triangleOffset = mergedData.TriangleOffset;
            var triangleCount = mergedData.TriangleCount;

            // Mesh.triangles returns a copy, so the array is edited and then assigned back.
            var triangles = CombinedMesh.triangles;
            for (var i = 0; i < triangleCount; i++)
            {
                // Setting all of a triangle's indices to 0 makes it degenerate, so it draws
                // nothing. The index layout and every other slice's offsets stay unchanged.
                triangles[triangleOffset + i] = 0;
            }
            CombinedMesh.triangles = triangles;
            UpdateBounds();
        }

        public void ReenableMerge(MergedMeshData mergedData, IMeshData meshData)
        {
            var vertexOffset = mergedData.VertexOffset;
            var vertexCount = mergedData.VertexCount;

            // The source must still have the vertex count it had when reserved, and its slice must
            // already be inside CombinedMesh.
            if (meshData == null || 
                meshData.OriginalMesh == null || 
                vertexCount != meshData.OriginalMesh.vertexCount ||
                CombinedMesh.vertexCount < (vertexOffset + vertexCount))
            {
                return;
            }

            // Skinned vertices are left as they are. For static meshes the source may have moved,
            // so its vertices are baked into world space again using the renderer's current
            // transform.
            if (!meshData.IsSkinned)
            {
                var combinedVertices = CombinedMesh.vertices;
                var originalTransform = meshData.OriginalMeshRenderer.gameObject.transform.localToWorldMatrix;
                var originalVertices = meshData.OriginalMesh.vertices;

                for (var dataIndex = 0; dataIndex < meshData.OriginalMesh.vertexCount; dataIndex++)
                {
                    combinedVertices[vertexOffset + dataIndex] = originalTransform.MultiplyPoint3x4(originalVertices[dataIndex]);
                }

                CombinedMesh.vertices = combinedVertices;
            }
            

            var triangleOffset = mergedData.TriangleOffset;
            var combinedTriangles = CombinedMesh.triangles;
            var originalTriangles = meshData.OriginalMesh.triangles;

            for (var dataIndex = 0; dataIndex < originalTriangles.Length; dataIndex++)
            {
                // Source indices are local to the source mesh, so the slice's vertex offset is
                // added. Example: with vertexOffset 100, source index 5 becomes 105.
                combinedTriangles[triangleOffset + dataIndex] = originalTriangles[dataIndex] + vertexOffset;
            }

            CombinedMesh.triangles = combinedTriangles;
            UpdateBounds();
        }

        public void Merge()
        {
            if (_meshDatasStagedForMerge.Count == 0)
            {
                return;
            }
            var meshDatas = new List<IMeshData>();
            // The existing combined mesh goes first, so slices merged earlier stay at the start.
            // For skinned sets, its holder renderer supplies the bones and bone weights that were
            // already combined.
            if (CombinedMesh != null)
            {
                meshDatas.Add(new SimpleIMeshData(CombinedMesh, MergedHolder.gameObject.GetComponent<Renderer>(), _isSkinned));
            }

            var meshDatasEnumerator = _meshDatasStagedForMerge.GetEnumerator();
            while (meshDatasEnumerator.MoveNext())
            {
                var meshData = meshDatasEnumerator.Current;
                meshDatas.Add(meshData);
            }

            var combineInstances = new CombineInstance[meshDatas.Count];

            List<BoneWeight> combinedBoneWeights = null;
            List<Transform> boneTransforms = null;
            
            if (_isSkinned)
            {
                combinedBoneWeights = new List<BoneWeight>();
                boneTransforms = new List<Transform>();
            }
            var boneWeightOffset = 0;

            for (var i = 0; i < meshDatas.Count; i++)
            {
                combineInstances[i].mesh = meshDatas[i].OriginalMesh;

                // Static meshes are baked into world space through their renderer's transform,
                // while skinned meshes are combined without a transform.
                if (!meshDatas[i].IsSkinned)
                {
                    combineInstances[i].transform =
                        meshDatas[i].OriginalMeshRenderer.transform.localToWorldMatrix;
                }
                else
                {
                    combineInstances[i].transform = Matrix4x4.identity;

                }
                
                if (_isSkinned)
                {
                    var smr = meshDatas[i].OriginalMeshRenderer as SkinnedMeshRenderer;
                    var boneWeights = smr.sharedMesh.boneWeights;

                    foreach (BoneWeight b in boneWeights)
                    {
                        BoneWeight finalBoneWeight = b;
                        // Bone indices are shifted by the number of bones in earlier entries so
                        // they point into the combined bones array. Example: if the first entry
                        // has 20 bones, index 3 of the second entry becomes 23.
                        finalBoneWeight.boneIndex0 += boneWeightOffset;
                        finalBoneWeight.boneIndex1 += boneWeightOffset;
                        finalBoneWeight.boneIndex2 += boneWeightOffset;
                        finalBoneWeight.boneIndex3 += boneWeightOffset;

                        combinedBoneWeights.Add(finalBoneWeight);
                    }

                    boneWeightOffset += smr.bones.Length;
                    foreach (Transform t in smr.bones)
                    {
                        boneTransforms.Add(t);
                    }
                }
            }
            
            // Only a mesh this set created is destroyed, so the prefab's initial mesh is left
            // alone.
            var oldMesh = _ownsCombinedMesh ? CombinedMesh : null;
            if (!_isSkinned)
            {
                var meshFilter = MergedHolder.gameObject.GetComponent<MeshFilter>();
                // A new mesh is built rather than combining into the current one, because the
                // current one is one of the inputs.
                meshFilter.mesh = new Mesh();
                CombinedMesh = meshFilter.sharedMesh;
            }
            else
            {
                var skinnedMeshRenderer = MergedHolder.gameObject.GetComponent<SkinnedMeshRenderer>();
                skinnedMeshRenderer.sharedMesh = new Mesh();
                CombinedMesh = skinnedMeshRenderer.sharedMesh;
            }
            CombinedMesh.CombineMeshes(combineInstances);
            // Destroyed only after CombineMeshes, since the old combined mesh was read as the
            // first instance.
            if (oldMesh != null)
            {
                Object.Destroy(oldMesh);
            }
            _ownsCombinedMesh = true;
            if (_isSkinned)
            {
                var skinnedMeshRenderer = MergedHolder.gameObject.GetComponent<SkinnedMeshRenderer>();
                // Bone weights are set after CombineMeshes because there must be one per combined
                // vertex, in the same order as the instances.
                skinnedMeshRenderer.bones = boneTransforms.ToArray();
                CombinedMesh.boneWeights = combinedBoneWeights.ToArray();
            }
            UpdateBounds();
            // Marked dynamic because DisableMerge and ReenableMerge keep rewriting its triangles
            // and vertices.
            CombinedMesh.MarkDynamic();
            
            _meshDatasStagedForMerge.Clear();
        }

        /// <summary>
        /// Rebuilds CombinedMesh from the given source meshes themselves rather than from the old
        /// combined mesh. Each MergedMeshData's offsets are rewritten to consecutive ranges from
        /// zero, in dictionary enumeration order. Every given source is combined with all of its
        /// triangles.
        /// </summary>
        public void RecreateFromMergedDatas(Dictionary<IMeshData, MergedMeshData> mergedMeshDatas)
        {
            // Without a CombinedMesh the method does nothing: offsets, totals and deleted counts
            // all stay as they were.
            if (CombinedMesh != null)
            {
                var combineInstances = new CombineInstance[mergedMeshDatas.Count];
                var curVertexOffset = 0;
                var curTriangleOffset = 0;
                List<BoneWeight> combinedBoneWeights = null;
                List<Transform> boneTransforms = null;

                if (_isSkinned)
                {
                    combinedBoneWeights = new List<BoneWeight>();
                    boneTransforms = new List<Transform>();
                }

                var boneWeightOffset = 0;
                var index = 0;

                var mergedEnumerator = mergedMeshDatas.GetEnumerator();
                while (mergedEnumerator.MoveNext())
                {
                    var pair = mergedEnumerator.Current;
                    var meshData = pair.Key;
                    var mergedData = mergedEnumerator.Current.Value;

                    combineInstances[index].mesh = meshData.OriginalMesh;

                    if (!meshData.IsSkinned)
                    {
                        combineInstances[index].transform =
                            meshData.OriginalMeshRenderer.transform.localToWorldMatrix;
                    }
                    else
                    {
                        combineInstances[index].transform = Matrix4x4.identity;

                    }

                    // Example: entries of 24 and 40 vertices get vertex offsets 0 and 24, and the
                    // running offset ends at 64.
                    mergedData.UpdateVertexOffset(curVertexOffset);
                    mergedData.UpdateTriangleOffset(curTriangleOffset);
                    curVertexOffset += meshData.OriginalMesh.vertexCount;
                    curTriangleOffset += meshData.OriginalMesh.triangles.Length;

                    if (_isSkinned)
                    {
                        var smr = meshData.OriginalMeshRenderer as SkinnedMeshRenderer;
                        var boneWeights = smr.sharedMesh.boneWeights;

                        foreach (BoneWeight b in boneWeights)
                        {
                            BoneWeight finalBoneWeight = b;
                            finalBoneWeight.boneIndex0 += boneWeightOffset;
                            finalBoneWeight.boneIndex1 += boneWeightOffset;
                            finalBoneWeight.boneIndex2 += boneWeightOffset;
                            finalBoneWeight.boneIndex3 += boneWeightOffset;

                            combinedBoneWeights.Add(finalBoneWeight);
                        }

                        boneWeightOffset += smr.bones.Length;
                        foreach (Transform t in smr.bones)
                        {
                            boneTransforms.Add(t);
                        }
                    }

                    index++;
                }

                // Example: a total of 1000 with 400 deleted becomes 600. This matches the new
                // packing only when the given sources are exactly the slices that were not
                // unmerged.
                TotalVertexCount -= DeletedVertexCount;
                DeletedVertexCount = 0;
                TotalTriangleCount -= DeletedTriangleCount;
                DeletedTriangleCount = 0;
                // As in Merge, the old mesh is destroyed only if this set created it, and only
                // after it has been combined.
                var oldMesh = _ownsCombinedMesh ? CombinedMesh : null;

                if (!_isSkinned)
                {
                    var meshFilter = MergedHolder.gameObject.GetComponent<MeshFilter>();
                    meshFilter.mesh = new Mesh();
                    CombinedMesh = meshFilter.sharedMesh;
                }
                else
                {
                    var skinnedMeshRenderer = MergedHolder.gameObject.GetComponent<SkinnedMeshRenderer>();
                    skinnedMeshRenderer.sharedMesh = new Mesh();
                    CombinedMesh = skinnedMeshRenderer.sharedMesh;
                }

                CombinedMesh.CombineMeshes(combineInstances);
                if (oldMesh != null)
                {
                    Object.Destroy(oldMesh);
                }
                _ownsCombinedMesh = true;
                if (_isSkinned)
                {
                    var skinnedMeshRenderer = MergedHolder.gameObject.GetComponent<SkinnedMeshRenderer>();
                    skinnedMeshRenderer.bones = boneTransforms.ToArray();
                    CombinedMesh.boneWeights = combinedBoneWeights.ToArray();
                }
                UpdateBounds();
                CombinedMesh.MarkDynamic();
            }
        }

        /// <summary>
        /// Skinned sets that ignore world bounds get MAX_BOUNDS on their renderer. All other sets
        /// recalculate bounds from their vertices, which for non-skinned sets are world positions.
        /// </summary>
        private void UpdateBounds()
        {
            if (_ignoreWorldBounds)
            {
                if (_skinnedMeshRenderer != null)
                {
                    _skinnedMeshRenderer.localBounds = MAX_BOUNDS;
                }
            }
            else
            {
                CombinedMesh.RecalculateBounds();
            }
            
        }

        /// <summary>
        /// Wraps the set's own combined mesh and holder renderer so Merge can feed them to
        /// CombineMeshes like any other source.
        /// </summary>
        private class SimpleIMeshData : IMeshData
        {
            public SimpleIMeshData(Mesh originalMesh, Renderer originalMeshRenderer, bool isSkinned)
            {
                OriginalMesh = originalMesh;
                OriginalMeshRenderer = originalMeshRenderer;
                IsSkinned = isSkinned;
            }

            public Mesh OriginalMesh { get; private set; }
            public Renderer OriginalMeshRenderer { get; private set; }
            public bool IsSkinned { get; private set; }
        }
    }
}
