using UnityEngine;

namespace Belsavel.CellBoard.NPCs
{
    /// <summary>
    /// Describes common behavior for any spawnable instance.
    /// </summary>
    public interface ISpawnable
    {
        /// <summary>
        /// The bounding box used to determine if this entity's on screen.
        /// </summary>
        Bounds VisibilityBounds { get; }

        /// <summary>
        /// Determines if the instance should be reset before it is spawned again.
        /// </summary>
        /// <returns><c>true</c> if the instance should reset, <c>false</c> otherwise.</returns>
        bool ShouldReset();

        /// <summary>
        /// Determines whether the instance can be despawned.
        /// </summary>
        /// <returns><c>true</c> if the instance can despawn, <c>false</c> otherwise.</returns>
        bool CanDespawn();

        /// <summary>
        /// Despawns the instance and hide it from scene.
        /// </summary>
        void Despawn();

        /// <summary>
        /// Destroys this instance definitively. 
        /// </summary>
        void Destroy();
    }
}
