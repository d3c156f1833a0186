using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// The view volume of the camera on this object, for code that spawns and despawns things as
    /// they come into view.
    /// </summary>
    [RequireComponent(typeof(Camera))]
    public class CameraFrustum : MonoBehaviour
    {
        private Camera _camera;

        void Awake()
        {
            _camera = GetComponent<Camera>();
        }

        /// <summary>
        /// True when the point lies in front of the camera and inside its view.
        /// </summary>
        public bool IsVisible(Vector3 worldPosition)
        {
            Vector3 viewportPoint = _camera.WorldToViewportPoint(worldPosition);
            return viewportPoint.z > 0f
                && viewportPoint.x >= 0f && viewportPoint.x <= 1f
                && viewportPoint.y >= 0f && viewportPoint.y <= 1f;
        }
    }
}
