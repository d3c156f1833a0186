/*
 * Attaches a bouncing arrow to the GameObject this component sits on. Start builds a
 * BouncingArrowViewController that targets this transform and presents it, and destroying the
 * component dismisses the arrow. The component is destroyed by any touch (on by default), by a
 * timer when AutomaticDismissDuration is positive, or from outside.
 */
using UnityEngine;
using System.Collections;
using Belsavel.Core;
using Belsavel.InputHandling;

namespace Belsavel.UI
{
	public class BouncingArrowBehaviour : MonoBehaviour
	{
		private BouncingArrowViewController _controller;

		public float AutomaticDismissDuration { get; set; }
		public bool DismissOnAnyTouch { get; set; }

		public Direction Direction { get; set; } // Arrow Points to the offset position
		public Vector3 Offset { get; set; }
		public Vector3 WorldSpaceOffset { get; set; }

		public bool DestroyIfTargetLost { get; set; }

		private void Awake()
		{
			// Start reads these properties, so values set by the adding code after AddComponent
			// returns override these defaults.
			AutomaticDismissDuration = 0f;
			DismissOnAnyTouch = true;
		}

		private void Start()
		{
			_controller = new BouncingArrowViewController(transform, Direction, Offset, DestroyIfTargetLost, WorldSpaceOffset);
			BouncingArrowViewController.Present(_controller);

			if (AutomaticDismissDuration > 0f)
			{
				StartCoroutine(DismissWhenExpired());
			}
		}

		private void Update()
		{
			if (DismissOnAnyTouch && TouchInput.IsTouchDown)
			{
				// Destroy(this) removes only this component, not the GameObject; OnDestroy then
				// dismisses the arrow.
				Destroy(this);
			}
		}

		private void OnDestroy()
		{
			if (_controller != null)
			{
				_controller.Dismiss();
				_controller = null;
			}
		}

		private IEnumerator DismissWhenExpired()
		{
			yield return new WaitForSeconds(AutomaticDismissDuration);
			Destroy(this);
		}
	} 
}
