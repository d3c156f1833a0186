/*
 * Invokes a UnityEvent when a touch lands outside every rectangle in the list. OnEnable picks the
 * moment that counts: touch end when _detectTouchUp is set, touch begin otherwise. With
 * _cancelOnDrag also set, touch moves are watched, and a touch that moved at least DRAG_THRESHOLD
 * in one step is ignored when it ends. The static TouchOutsideDetectionDisabled flag mutes every
 * instance at once.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.InputHandling;
using UnityEngine.Events;
using Belsavel.Core;

namespace Belsavel.UI
{
	/// <summary>
	/// Place this script on any gameobject that fits all the tap areas you'd like to detect touches that exist outside your object.
	/// </summary>
	[RequireComponent(typeof(RectTransform))]
	public class DetectTouchOutsideUIObject : MonoBehaviour
	{
        ///  The amount of pixels from the origin of a drag that's delta position needs to be before we consider it a drag.
        private const float DRAG_THRESHOLD = 0.5f;
        /// <summary>
        /// Shared by all instances and checked first in OnTouch.
        /// </summary>
        public static bool TouchOutsideDetectionDisabled;

        [SerializeField] private List<RectTransform> _insideRects;
		[SerializeField] private UnityEvent _onTouchedOutside;
		[SerializeField] private bool _detectTouchUp;
		[Header("Warning: detectTouchUp must be true for this flag to make sense")]
		[SerializeField] private bool _cancelOnDrag;

        private bool _didDrag;
        private Canvas _parentCanvas;

        private Canvas ParentCanvas
        {
            get
            {
                if (_parentCanvas == null)
                {
                    _parentCanvas = this.GetComponentInParent<Canvas>();
                }
                return _parentCanvas;
            }
        }

		/// <summary>
		/// These subscriptions must mirror OnDisable, so _detectTouchUp and _cancelOnDrag should
		/// not change while the component is enabled.
		/// </summary>
		private void OnEnable()
		{
		    if (_detectTouchUp)
		    {
		        TouchInput.UnvalidatedTouchEnd += OnTouch;
		        if (_cancelOnDrag)
		        {
		            TouchInput.UnvalidatedTouchMove += OnDetectDrag;
		        }
		    }
		    else
		    {
		        TouchInput.UnvalidatedTouchBegin += OnTouch;
		    }
		}

		private void OnDisable()
		{
		    if (_detectTouchUp)
		    {
		        TouchInput.UnvalidatedTouchEnd -= OnTouch;
                if (_cancelOnDrag)
                {
                    TouchInput.UnvalidatedTouchMove -= OnDetectDrag;
                }
		    }
		    else
            {
                TouchInput.UnvalidatedTouchBegin -= OnTouch;
            }
		}

        private void OnDetectDrag(TouchInput.TouchEventData data)
        {
            if (TouchInput.IsTouching)
            {
                // Tests the current move's delta, not the distance from where the touch began.
                // Example: a delta of (0.3,0.4) has magnitude 0.5 and counts as a drag.
                if (TouchInput.TouchDeltaPosition.magnitude >= DRAG_THRESHOLD)
                {
                    _didDrag = true;
                }
            }
            else
            {
                // A move event with no active touch clears the flag.
                _didDrag = false;
            }
        }

		private void OnTouch(TouchInput.TouchEventData data)
		{
			if (TouchOutsideDetectionDisabled)
			{
				return;
			}
			
		    if (_cancelOnDrag)
            {
                if (_didDrag)
                {
                    // The flag is cleared so only this one dragged touch is swallowed.
                    _didDrag = false;
                    return; 
                }
            }
			// Clears any leftover drag flag so it cannot swallow a later touch.
			_didDrag = false;
			if (IsTouchingOutside(data.TouchPosition))
			{
			    if (_onTouchedOutside != null)
			    {
			        _onTouchedOutside.Invoke();
			    }
			}
		}

		/// <summary>
		/// Returns false as soon as one rectangle contains the point. With an empty list, every
		/// touch counts as outside.
		/// </summary>
		private bool IsTouchingOutside(Vector2 touchPosition)
		{
			for(var i = 0; i < _insideRects.Count; i++)
			{
				// Uses the camera of the nearest parent Canvas, looked up once and cached by
				// ParentCanvas.
				bool isInside = RectTransformUtility.RectangleContainsScreenPoint(_insideRects[i], touchPosition, ParentCanvas.worldCamera);
				if (isInside)
				{
                    return false;
				}
			}
			return true;
		}
	}
}
