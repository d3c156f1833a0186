using UnityEngine;

namespace Belsavel.Core {
    public static class CanvasExtensions {
        /// <summary>
        /// The point on the canvas over a point of the game world: where the main camera shows the
        /// world point, in the canvas's world space.
        /// </summary>
        public static Vector3 GetUIWorldPoint(this Canvas canvas, Vector3 worldPoint) {
            Vector2 screenPoint = RectTransformUtility.WorldToScreenPoint(Camera.main, worldPoint);
            Vector3 result;
            RectTransformUtility.ScreenPointToWorldPointInRectangle(canvas.transform as RectTransform, screenPoint, canvas.worldCamera, out result);
            return result;
        }

        /// <summary>
        /// The rectangle the canvas covers on the screen, in pixels.
        /// </summary>
        public static Rect GetScreenRect(this Canvas canvas) {
            return (canvas.transform as RectTransform).GetScreenRect(canvas.worldCamera);
        }
    }
}
