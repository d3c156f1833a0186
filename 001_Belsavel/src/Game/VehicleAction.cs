using UnityEngine;

namespace Belsavel.Game
{
    /// <summary>
    /// One leg of a vehicle's drive: it turns to face a point and drives there at its speed.
    /// </summary>
    public class VehicleAction
    {
        private Vector3 _target;

        public VehicleAction(Vector3 target)
        {
            _target = target;
        }

        /// <summary>
        /// Moves the vehicle for the time given; true once it has arrived.
        /// </summary>
        public bool Perform(IVehicle vehicle, float deltaTime)
        {
            Vector3 toTarget = _target - vehicle.Position;
            toTarget.y = 0f;
            float distance = toTarget.magnitude;
            float step = vehicle.CurrentSpeed * deltaTime;
            if (distance <= step)
            {
                vehicle.Position = new Vector3(_target.x, vehicle.Position.y, _target.z);
                return true;
            }

            vehicle.Rotation = Mathf.Atan2(toTarget.x, toTarget.z) * Mathf.Rad2Deg;
            vehicle.Position += toTarget / distance * step;
            return false;
        }
    }
}
