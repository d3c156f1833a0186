/*
 * Wobbles its GameObject's scale over a set duration, taking from y what it adds to x, and then
 * restores unit scale.
 */
using UnityEngine;

namespace Belsavel.Game
{
	public class AnimationSqueeze : MonoBehaviour {
		private float _animationDuration;
		private bool _animating = false;
		private float _endTime;

		void Update () {
			if (!_animating) {
				return;
			}
			
			if (Time.time < _endTime) {
				Squeeze();
			} else {
				gameObject.transform.localScale = Vector3.one;
				_animating = false;
			}
		}
		void Squeeze() {
			// p counts down from 1 to 0 as time passes.
			float p = (_endTime - Time.time) / _animationDuration;
			
			Vector3 scale = Vector3.one;
			
			// The offset is 0 at both ends. At p=0.5 it is 0.25·cos(2π)=0.25, which gives scale
			// (1.25, 0.75).
			float height = (1 - p) * Mathf.Cos(p * Mathf.PI * 4) * p;
			scale.y -= height;
			scale.x += height;
			
			gameObject.transform.localScale = scale;
			
			
		}
		public void StartAnimation(float animationDuration)
		{
			_animating = true;
			_animationDuration = animationDuration;		
			_endTime = Time.time + animationDuration;
		}
	}
}
