using System;
using UnityEngine;

namespace Belsavel.CellBoard.NPCs
{
    /// <summary>
    /// Represents an NPC movement handler.
    /// </summary>
    public interface INPCMovementHandler
    {
        /// <summary>
        /// Event broadcasted when the NPC is about to arrive to the destination.
        /// </summary>
        event Action WillArriveToDestination;

        /// <summary>
        /// Moves the NPC along a given path.
        /// </summary>
        /// <param name="path">The path for the NPC to navigate.</param>
        /// <param name="onNavigationCompleteCallback">An optional delegate to be notified when the navigation
        /// is completed</param>
        void MoveAlongPath(Vector3[] path, Action onNavigationCompleteCallback = null);

        /// <summary>
        /// Stops the movement on the NPC.
        /// </summary>
        void StopMovement();

        /// <summary>
        /// Pauses the movement on the NPC.
        /// </summary>
        void PauseMovement();

        /// <summary>
        /// Resumes the movement on the NPC.
        /// </summary>
        void ResumeMovement();

        /// <summary>
        /// Executes a reset on all the movement related data.
        /// </summary>
        void Reset();
    }
}
