using Belsavel.CellBoard.NPCs;
using System;
using UnityEngine;

namespace Belsavel.Game
{
    public class CitizenMovementHandler : TopDownMovementHandler
    {
        void Start()
        {
            var rand = new System.Random();
            // System.Random.Next(4, 6) returns 4 or 5, since the upper bound is exclusive.
            LerpTime = rand.Next(4, 6); // Some citizens walk faster than others. Change this to change global walk speed
        }

        public override bool HasReachedDestination()
        {
            // Stops two nodes before the end of the path; a path of length 2 or less counts as
            // arrived at once.
            return !IsMoving() || (_currentIndex >= _path.Length - 2); // Don't want citizen to reach it's final destination else it'll look weird. Stop right before collider (won't work if final destination is not Road)
        }
    }
}
