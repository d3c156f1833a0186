/*
 * Computes two-finger gesture values directly from Unity's Input touches: how much the pinch
 * distance changed, where the pinch center lies, and how far the line between the fingers turned.
 * Each method rebuilds each touch's previous-frame position as position minus deltaPosition and
 * compares it with the current one. The methods share no state, so they can be called in any order
 * within a frame.
 */
using UnityEngine;

namespace Belsavel.InputHandling {
	public class TouchUtils {
		public static float GetPinchDistanceChange(int firstTouchIndex, int secondTouchIndex) {
			// Both indices must be below Input.touchCount; if either touch is absent, the change
			// is reported as zero.
			if (Input.touchCount <= firstTouchIndex || Input.touchCount <= secondTouchIndex) {
				return 0.0f;
			}
			var firstTouchPoint = Input.GetTouch(firstTouchIndex);
			var secondTouchPoint = Input.GetTouch(secondTouchIndex);

			var previousFirstTouchPoint = firstTouchPoint.position - firstTouchPoint.deltaPosition;
			var previousSecondTouchPoint = secondTouchPoint.position - secondTouchPoint.deltaPosition;


			float previousPinchTouchesDistance = (previousFirstTouchPoint - previousSecondTouchPoint).magnitude;
			float currentPinchTouchesDistance = (firstTouchPoint.position - secondTouchPoint.position).magnitude;

			// The result is positive when the fingers move closer: a previous distance of 100 and
			// a current one of 80 give 20, while spreading from 80 to 100 gives -20.
			float changeDistanceInPinchTouches = previousPinchTouchesDistance - currentPinchTouchesDistance;

			return changeDistanceInPinchTouches;
		}

		public static Vector2 GetPinchCenter(int firstTouchIndex, int secondTouchIndex) {
			if (Input.touchCount <= firstTouchIndex || Input.touchCount <= secondTouchIndex) {
				return Vector2.zero;
			}
			var firstTouchPoint = Input.GetTouch(firstTouchIndex);
			var secondTouchPoint = Input.GetTouch(secondTouchIndex);

			var previousFirstTouchPoint = firstTouchPoint.position - firstTouchPoint.deltaPosition;
			var previousSecondTouchPoint = secondTouchPoint.position - secondTouchPoint.deltaPosition;

			// This is the midpoint of the previous-frame positions, not the current ones. For
			// example, (0,0) and (10,20) give (5,10).
			Vector2 pinchVector = (previousFirstTouchPoint + previousSecondTouchPoint) * 0.5f;
			return pinchVector;
		}

		public static float GetAngleChange(int firstTouchIndex, int secondTouchIndex) {
			var firstTouchPoint = Input.GetTouch(firstTouchIndex);
			var secondTouchPoint = Input.GetTouch(secondTouchIndex);

			var previousFirstTouchPoint = firstTouchPoint.position - firstTouchPoint.deltaPosition;
			var previousSecondTouchPoint = secondTouchPoint.position - secondTouchPoint.deltaPosition;


			var previousPinchVector = previousFirstTouchPoint - previousSecondTouchPoint;
			var currentPinchVector = firstTouchPoint.position - secondTouchPoint.position;

			// Both vectors are made unit length so their dot product is the cosine of the angle
			// between them, and Acos then gives radians from 0 to pi.
			previousPinchVector.Normalize();

			currentPinchVector.Normalize();
			var angle = Mathf.Acos(Vector2.Dot(previousPinchVector, currentPinchVector));
			// Float rounding can push the dot product just past 1 or -1, where Acos returns NaN;
			// that case is treated as no rotation.
			if (float.IsNaN(angle)) {
				return 0;
			}
			var cross = previousPinchVector.x * currentPinchVector.y - previousPinchVector.y * currentPinchVector.x;

			// The 2D cross product gives the turn direction. A negative value flips the sign, so
			// rotation from the previous vector toward the current one by a positive cross product
			// is positive and the opposite direction is negative.
			if (cross < 0) {
				angle *= -1;
			}

			return angle;
		}
	}
}
