/*
 * Every method of this transient-citizen movement handler has an empty body, so move, stop, pause,
 * resume and reset requests made through it do nothing.
 */
using System;

using Belsavel.CellBoard;
using Belsavel.CellBoard.NPCs;
using Belsavel.Core;

using UnityEngine;

namespace Belsavel.Game 
{
    public class TransientCitizenMovementHandler : MonoBehaviour, INPCMovementHandler
    {
        /// <summary>
        /// Declared to satisfy the interface; this class never raises it.
        /// </summary>
        public event Action WillArriveToDestination;

        public void MoveAlongPath(Vector3[] path, Action onNavigationCompleteCallback = null)
        {

        }

        public void StopMovement()
        {

        }

        public void PauseMovement()
        {

        }

        public void ResumeMovement()
        {

        }

        public void Reset()
        {

        }
    }
}
