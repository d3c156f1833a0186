/*
 * Turns touch events from TouchInput into commands for a CameraController, using this object's own
 * collider as the ground surface for projecting screen points. Awake caches the collider and a
 * resolution scale, then subscribes three handlers, which OnDestroy removes. A touch move is a
 * pinch zoom when the first two touches changed distance, otherwise a pan by the world offset
 * between the previous and current touch points on the collider. Touch end and unvalidated moves
 * go straight to the controller.
 */
using UnityEngine;

using Belsavel.Core;
using Belsavel.InputHandling;

namespace Belsavel.CameraTools
{
	[RequireComponent(typeof(Collider))]
	public class CameraInputHandler : MonoBehaviour, UnityEngine.EventSystems.IScrollHandler
	{
		Collider _groundCollider;
		public CameraController _cameraController;

		private float _screenResolutionMultipiler;

		private void Awake()
		{
			_groundCollider = gameObject.GetComponent<Collider>();

			Vector2 resolution = new Vector2(Screen.width, Screen.height);
			// Screen diagonal in pixels over 2000. For example, 1920x1080 gives about 2203 / 2000
			// ≈ 1.10, so pinch changes on larger screens are scaled down.
			_screenResolutionMultipiler = resolution.magnitude / 2000f;

			TouchInput.TouchMove += HandleTouchMove;
			TouchInput.TouchEnd += HandleTouchEnd;

			TouchInput.UnvalidatedTouchMove += HandleUnvalidatedTouch;
		}

		private void OnDestroy()
		{
			TouchInput.TouchMove -= HandleTouchMove;
			TouchInput.TouchEnd -= HandleTouchEnd;

			TouchInput.UnvalidatedTouchMove -= HandleUnvalidatedTouch;
		}

		public bool Raycast(Ray lookAtRay, out Vector3 lookAtPoint)
		{
			RaycastHit lookAtHit = new RaycastHit();

			// Only this collider is tested, so other scene geometry cannot block the ray.
			if (_groundCollider.Raycast(lookAtRay, out lookAtHit, float.PositiveInfinity))
			{
				lookAtPoint = lookAtHit.point;
				return true;
			}
			else
			{
				// On a miss the point is zero, so callers must check the return value.
				lookAtPoint = new Vector3();
				return false;
			}
		}

		public void OnScroll(UnityEngine.EventSystems.PointerEventData eventData)
		{			
		}

		public void HandleUnvalidatedTouch(TouchInput.TouchEventData eventData)
		{
			_cameraController.UpdateTouchPosition(eventData.TouchPosition);
		}

		public void HandleTouchMove(TouchInput.TouchEventData eventData)
		{
			Vector3 projectedChange = GetProjectedMouseChange(eventData.LastTouchPosition, eventData.TouchPosition);

			// A nonzero change between touches 0 and 1 selects zoom over pan for this move.
			float pinchDistanceChange = TouchUtils.GetPinchDistanceChange(0, 1) / _screenResolutionMultipiler;
			if (pinchDistanceChange != 0)
			{
				Touch[] touches = new Touch[Input.touchCount];
				for (int i = 0; i < Input.touchCount; i++)
				{
					touches[i] = Input.GetTouch(i);
				}
				_cameraController.ZoomCameraTarget(pinchDistanceChange, TouchUtils.GetPinchCenter(0, 1), touches);
			}
			else
			{
				_cameraController.MoveCameraTarget(projectedChange);
			}
		}

		public void HandleTouchEnd(TouchInput.TouchEventData eventData)
		{
			_cameraController.HandleEndMovment();
		}

		Vector3 GetProjectedMouseChange(Vector3 lastPosition, Vector3 currentPosition)
		{
			Ray lastMouseRay = _cameraController.ScreenPointToRay(lastPosition);
			Ray currentMousRay = _cameraController.ScreenPointToRay(currentPosition);

			Vector3 lastRaycastPosition;
			Vector3 currentRaycastPosition;

			bool raycastHitLast = Raycast(lastMouseRay, out lastRaycastPosition);
			bool raycastHitCurrent = Raycast(currentMousRay, out currentRaycastPosition);

			if (raycastHitLast && raycastHitCurrent)
			{
				// The result is last minus current, so the target moves against the finger.
				// Dragging right yields a leftward offset.
				return (lastRaycastPosition - currentRaycastPosition);
			}
			else
			{
				// If either ray misses the ground, the camera does not pan.
				return new Vector3(0, 0, 0);
			}
		}
	}
}
