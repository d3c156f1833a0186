/*
 * Describes a movable vehicle: motion state, grid point, an action queue and road checks.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Game
{
    public interface IVehicle
    {
        float CurrentSpeed { get; }
        Vector3 Right { get; }

        Vector3 Position { get; set; }

        float Rotation { get; set; }

        IntVector2 GridPoint { get; }

        bool CompletedActions();

        void QueueAction(VehicleAction action);

        /// <summary>
        /// Calls through IVehicle use this default of 1, regardless of any default the implementing
        /// class declares.
        /// </summary>
        Vector3 GetForwardPosition(float scale = 1);

        void RotateAround(Vector3 point, float angle);

        bool OnRoad(Vector3 position);
    }
}
