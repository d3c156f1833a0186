using UnityEngine;

namespace Belsavel.Actions
{
    /// <summary>
    /// Zooms the main camera onto a target: the camera ends the given distance back along its view
    /// direction from the target moved by the offset, keeping its rotation. A target transform is
    /// read when the action runs, so the camera goes to where the transform is then.
    /// </summary>
    public class GameActionZoomToTransform : GameActionZoomToPosition
    {
        private Transform _target;
        private Vector3 _targetPosition;
        private float _distance;
        private Vector3 _offset;

        public GameActionZoomToTransform(Transform target, float distance, Vector3 offset) : this(target.position, distance, offset)
        {
            _target = target;
        }

        public GameActionZoomToTransform(Vector3 targetPosition, float distance, Vector3 offset) : base(targetPosition)
        {
            _targetPosition = targetPosition;
            _distance = distance;
            _offset = offset;
        }

        protected override Vector3 TargetPosition(Transform cameraTransform)
        {
            Vector3 viewDirection = Quaternion.Euler(TargetRotation(cameraTransform)) * Vector3.forward;
            Vector3 target = _target != null ? _target.position : _targetPosition;
            return target + _offset - viewDirection * _distance;
        }
    }
}
