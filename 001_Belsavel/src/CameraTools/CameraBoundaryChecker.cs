using Belsavel.CellBoard;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CameraTools
{
    /// <summary>
    /// Keeps the camera over the board: its height stays between the zoom limits and the ground
    /// point it looks at stays on the board's land.
    /// </summary>
    [RequireComponent(typeof(Camera))]
    public class CameraBoundaryChecker : MonoBehaviour
    {
        public float cameraMinHeight = 5f;
        public float cameraMaxHeight = 30f;

        private Camera _camera;

        void Awake()
        {
            _camera = GetComponent<Camera>();
        }

        public float CameraHeight
        {
            get { return transform.position.y; }
        }

        /// <summary>
        /// Where the line of sight through the screen point meets the ground; the camera's own
        /// spot on the ground when it looks at the sky.
        /// </summary>
        public Vector3 GroundPositionFromScreenPoint(Vector2 screenPoint)
        {
            return GroundPoint(_camera.ScreenPointToRay(screenPoint), transform.position);
        }

        /// <summary>
        /// Whether a camera at the position would be too high, too low or looking off the board's
        /// land; corrected is the nearest position that is not.
        /// </summary>
        public bool IsOutOfBounds(Vector3 position, out Vector3 corrected)
        {
            corrected = position;
            corrected.y = Mathf.Clamp(position.y, cameraMinHeight, cameraMaxHeight);

            SharedBoard board = GameContextModel<BoardMessage, SharedBoard>.Instance;
            if (board.HasData())
            {
                IntRect bounds = board.BoundingRect;
                Vector3 lookAt = GroundPoint(new Ray(corrected, transform.forward), corrected);
                corrected.x += Mathf.Clamp(lookAt.x, bounds.x, bounds.xMax) - lookAt.x;
                corrected.z += Mathf.Clamp(lookAt.z, bounds.y, bounds.yMax) - lookAt.z;
            }

            return corrected != position;
        }

        private static Vector3 GroundPoint(Ray ray, Vector3 fallback)
        {
            if (ray.direction.y >= 0f)
            {
                return new Vector3(fallback.x, 0f, fallback.z);
            }
            return ray.origin + ray.direction * (-ray.origin.y / ray.direction.y);
        }
    }
}
