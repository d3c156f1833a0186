/*
 * Bobs a target GameObject up and down with an oscillation whose size decays over a set duration,
 * then returns it to where it started. StartAnimation records the original position, so it must
 * run while the target is at rest.
 */
using UnityEngine;

namespace Belsavel.Game
{
	public class AnimationShake : MonoBehaviour {
		private float _animationDuration;
		private float _magnitude;
		private bool _animating = false;
		private float _endTime;
		private float _startTime;
		private Vector3 _orgPosition;
		private GameObject _targetGameObject;

		void Update () {
			if (!_animating) {
				return;
			}
			
			if (Time.time < _endTime) {
				Shake();
			} else {
				_targetGameObject.transform.position = _orgPosition;
				_animating = false;
			}
		}
		
		void Shake() {
			float c = Time.time - _startTime;
			// m falls linearly from magnitude to 0 over the duration.
			float m = (1 - c / _animationDuration) * _magnitude;
			
			
			// The offset -(1-m)·cos(4πm)·m is 0 at m=0, and with magnitude 1 it is also 0 at the
			// start.
			float height = - (1 - m) * Mathf.Cos(m * Mathf.PI * 4) * m;
			_targetGameObject.transform.position = new Vector3(_orgPosition.x, _orgPosition.y + height, _orgPosition.z);
		}
			
		public void StartAnimation(GameObject targetGameObject, float animationDuration, float magnitude)
		{
			_animating = true;
			_animationDuration = animationDuration;
			_startTime = Time.time;
			_endTime = _startTime + animationDuration;
			_magnitude = magnitude;
			
			_targetGameObject = targetGameObject;
			_orgPosition = _targetGameObject.transform.position;
		}
		
	}
}
