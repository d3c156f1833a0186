using System;
using UnityEngine;

namespace Belsavel.Actions
{
    /// <summary>
    /// Zooms the main camera onto a transform and turns it to the given Euler angles, the camera
    /// ending the given distance back along its new view direction. CameraActionFinished is raised
    /// when the camera arrives and CameraUndoActionFinished when Undo has brought it back.
    /// </summary>
    public class GameActionZoomToTransformAndRotate : GameActionZoomToTransform
    {
        public static event Action CameraActionFinished = delegate { };
        public static event Action CameraUndoActionFinished = delegate { };

        private Vector3 _rotation;

        public GameActionZoomToTransformAndRotate(Transform target, float distance, Vector3 rotation, Vector3 offset) : base(target, distance, offset)
        {
            _rotation = rotation;
        }

        protected override Vector3 TargetRotation(Transform cameraTransform)
        {
            return _rotation;
        }

        protected override void OnExecuteFinished()
        {
            CameraActionFinished();
        }

        protected override void OnUndoFinished()
        {
            CameraUndoActionFinished();
        }
    }
}
