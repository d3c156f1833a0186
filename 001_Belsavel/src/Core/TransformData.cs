using System;
using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// A position, rotation and scale, held apart from any transform.
    /// </summary>
    [Serializable]
    public struct TransformData
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 scale;

        /// <summary>
        /// Scale one.
        /// </summary>
        public TransformData(Vector3 position, Quaternion rotation)
            : this(position, rotation, Vector3.one)
        {
        }

        public TransformData(Vector3 position, Quaternion rotation, Vector3 scale)
        {
            this.position = position;
            this.rotation = rotation;
            this.scale = scale;
        }

        /// <summary>
        /// No position gives no transform; a position gives it with no rotation and scale one.
        /// </summary>
        public static TransformData? MakeNullable(Vector3? position)
        {
            if (!position.HasValue)
            {
                return null;
            }
            return new TransformData(position.Value, Quaternion.identity);
        }
    }
}
