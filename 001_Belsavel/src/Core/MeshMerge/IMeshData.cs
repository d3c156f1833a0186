using UnityEngine;

namespace Belsavel.Core.MeshMerge
{
    /// <summary>
    /// Interface to be implemented by any behaviour which needs to interact with the mesh merge system
    /// </summary>
    public interface IMeshData
    {
        /// <summary>
        /// The source mesh object which will have it's data merged into the final merged mesh object
        /// </summary>
        Mesh OriginalMesh { get; }

        /// <summary>
        /// The mesh renderer of the source object - used to extract materials
        /// </summary>
        Renderer OriginalMeshRenderer { get; }

        /// <summary>
        /// A flag to indicate that the source mesh is skinned, important for adjusting bones during the merge
        /// </summary>
        bool IsSkinned { get; }
    }
}
