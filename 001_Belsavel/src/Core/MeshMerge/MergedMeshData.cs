/*
 * Records where one source mesh sits inside a merged mesh. The group key and set index locate the
 * MeshMergeSet, and the offsets and counts give its slice of vertices and triangle indices. Only
 * the offsets can change after construction.
 */
using UnityEngine;

namespace Belsavel.Core.MeshMerge
{
    public class MergedMeshData
    {
        public MergedMeshData(string mergeGroupKey, int mergeSetIndex, int vertexOffset, int vertexCount, int triangleOffset, int triangleCount)
        {
            MergeGroupKey = mergeGroupKey;
            MergeSetIndex = mergeSetIndex;
            VertexOffset = vertexOffset;
            VertexCount = vertexCount;
            TriangleOffset = triangleOffset;
            TriangleCount = triangleCount;
        }

        public string MergeGroupKey { get; private set; }
        public int MergeSetIndex { get; private set; }
        public int VertexOffset { get; private set; }
        public int VertexCount { get; private set; }
        public int TriangleOffset { get; private set; }
        public int TriangleCount { get; private set; }

        /// <summary>
        /// Called when a merge set is rebuilt and its entries are repacked from offset zero.
        /// </summary>
        public void UpdateVertexOffset(int vertexOffset)
        {
            VertexOffset = vertexOffset;
        }

        public void UpdateTriangleOffset(int triangleOffset)
        {
            TriangleOffset = triangleOffset;
        }
    }
}
