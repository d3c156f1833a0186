using UnityEngine;

namespace Belsavel.Actions
{
    /// <summary>
    /// Slides the main camera until the transform is at the given screen point rather than in the
    /// middle. The camera moves without turning, so the ground offset between the points under the
    /// screen centre and under the screen point, added to the target, is centred instead. Undo
    /// puts the camera back where it was.
    /// </summary>
    public class GameActionCenterCameraOnTransformOnScreenPoint : IGameAction
    {
        private Transform _target;
        private Vector2 _screenPoint;
        private GameActionCenterCameraOnTransform _centerAction;

        public GameActionCenterCameraOnTransformOnScreenPoint(Transform target, Vector2 screenPoint)
        {
            _target = target;
            _screenPoint = screenPoint;
        }

        /// <summary>
        /// Does nothing without a main camera, or when either point misses the ground.
        /// </summary>
        public void Execute()
        {
            Camera camera = Camera.main;
            if (camera == null)
            {
                return;
            }

            Plane ground = new Plane(Vector3.up, Vector3.zero);
            Ray centerRay = camera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));
            Ray pointRay = camera.ScreenPointToRay(_screenPoint);
            float centerDistance;
            float pointDistance;
            if (!ground.Raycast(centerRay, out centerDistance) || !ground.Raycast(pointRay, out pointDistance))
            {
                return;
            }

            Vector3 offset = centerRay.GetPoint(centerDistance) - pointRay.GetPoint(pointDistance);
            _centerAction = new GameActionCenterCameraOnTransform(_target, offset);
            _centerAction.Execute();
        }

        public void Stop()
        {
            if (_centerAction != null)
            {
                _centerAction.Stop();
            }
        }

        public void Undo()
        {
            if (_centerAction != null)
            {
                _centerAction.Undo();
            }
        }
    }
}
