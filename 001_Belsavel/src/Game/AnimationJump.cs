/*
 * Moves its GameObject in a straight line to a target while lifting it in a parabolic arc. It
 * scales the object up with the lift and can spin it through one full turn. StartAnimation records
 * the start position and timing. Update then drives each frame until the end time and snaps
 * position, scale and rotation to their final values.
 */
using System;
using UnityEngine;

namespace Belsavel.Game
{
	public class AnimationJump : MonoBehaviour {
		private float _animationDuration;
		private bool _animating = false;
		private Vector3 _startPosition;
		private Vector3 _endPosition;
		private Vector3 _controlPoint;
		private float _endTime;
		private float _startTime;
		
		private float _jumpHeight = 0f;
		private int _rotationCount = 0;

		void Update () {
			if (!_animating) {
				return;
			}
			
			if (Time.time < _endTime) {
				JumpTowardsDestination();
			} else {
				// The last frame in which a jump step runs has p below 1, so the exact end state
				// is set here.
				gameObject.transform.position = _endPosition;		
				gameObject.transform.localScale = Vector3.one;		
				gameObject.transform.localRotation = Quaternion.identity;
				_animating = false;
			}
		}
		
		void JumpTowardsDestination() {
			float p = (Time.time - _startTime) / _animationDuration;
			
			Vector3 pp = _startPosition * (1 - p) + _endPosition * p;
			// Height is a parabola in p that is 0 at p=0 and p=1 and reaches jumpHeight at p=0.5.
			// With jumpHeight 2, the midpoint rises 2 units and the scale there is 3.
			float height = (1 - ((2*p - 1) * (2*p - 1))) * _jumpHeight;
			
			pp.y += height;
			
			Vector3 scale = Vector3.one * (1 + height);
			
			gameObject.transform.localScale = scale;
			gameObject.transform.position = pp;
			
			if (_rotationCount != 0) {
				// Rotation is absolute from p, so after one full cycle it lands back at zero.
				gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, p * 360 * _rotationCount));
			}
		}
			
		public void StartAnimation(Vector3 endPosition, float animationDuration, bool rotate, float jumpHeight)
		{
			_animating = true;
			_startPosition = gameObject.transform.position;
			_endPosition = endPosition;		
			_animationDuration = animationDuration;
			_endTime = Time.time + animationDuration;
			_startTime = Time.time;
			
			_jumpHeight = jumpHeight;
			
			if (!rotate) {
				_rotationCount = 0;
			} else {
				_rotationCount = 1;
				// Random.Range with int arguments excludes the upper bound, so 0 and 1 are equally
				// likely and the spin direction is a coin flip.
				if(UnityEngine.Random.Range(0, 2) == 0) {
					_rotationCount *= -1;
				}
			}
		}
	}
}
