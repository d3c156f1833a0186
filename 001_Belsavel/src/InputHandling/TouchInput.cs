using Belsavel.Core;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Belsavel.InputHandling {
	/// <summary>
	/// Simulates touch events - Event if device doesn't support touching
	/// It will raise your TouchBegin, TouchMove, TouchEnd events and more.
	/// </summary>
	public class TouchInput : Singleton<TouchInput> {
		/// <summary>
		/// Handler signature for every touch event; all events share one reused TouchEventData
		/// instance.
		/// </summary>
		public delegate void TouchEvent(TouchEventData data);
		/// <summary>
		/// Values are overwritten every frame, so handlers should copy what they need rather than
		/// keep the instance.
		/// </summary>
		public class TouchEventData {
			//Used so the user can read a touch position after the touch began or is done with different information from the unity touching system.
			private PointerEventData _pointerEventData;
			private Vector2 _lastTouchPosition = new Vector2(), _touchPosition = new Vector2(), _touchDelta = new Vector2();
			private List<RaycastResult> _raycastResultHits = new List<RaycastResult>();

			/// <summary>
			/// Leaves positions at zero and the raycast data empty until SetValues is called.
			/// </summary>
			public TouchEventData() {
				//For temporary storing values
			}

			/// <summary>
			/// Always raycasts, so EventSystem.current must exist when this is constructed.
			/// </summary>
			public TouchEventData(Vector2 lastTouchPosition, Vector2 touchPosition, Vector2 touchDelta) {
				this.SetValues(lastTouchPosition, touchPosition, touchDelta, true);
			}

			public void SetValues(Vector2 lastTouchPosition, Vector2 touchPosition, Vector2 touchDelta, bool shouldRaycast) {
				_lastTouchPosition.x = lastTouchPosition.x;
				_lastTouchPosition.y = lastTouchPosition.y;
				_touchPosition.x = touchPosition.x;
				_touchPosition.y = touchPosition.y;
				_touchDelta.x = touchDelta.x;
				_touchDelta.y = touchDelta.y;
				// When raycasting is off, PointerEventData and the hit list keep whatever the last
				// raycast produced.
				if (shouldRaycast) {
					_pointerEventData = new PointerEventData(EventSystem.current);
					_pointerEventData.position = this.TouchPosition;
					EventSystem.current.RaycastAll(_pointerEventData, _raycastResultHits);
				}
			}

			public Vector2 LastTouchPosition {
				get { return _lastTouchPosition; }
			}
			public Vector2 TouchPosition {
				get { return _touchPosition; }
			}
			public Vector2 TouchDelta {
				get { return _touchDelta; }
			}
			public PointerEventData PointerEventData {
				get { return _pointerEventData; }
			}
			public List<RaycastResult> RaycastResultHits {
				get { return _raycastResultHits; }
			}
		}
		/// <summary>
		/// The empty delegates let the events be invoked without a null check, even after every
		/// subscriber has been removed.
		/// </summary>
		public static event TouchEvent TouchBegin = delegate { };
		public static event TouchEvent TouchMove = delegate { };
		public static event TouchEvent TouchEnd = delegate { };
		public static event TouchEvent TouchCancel = delegate { };
		/// <summary>
		/// The Unvalidated events fire regardless of validators or InvalidateCurrentTouch.
		/// </summary>
		public static event TouchEvent UnvalidatedTouchBegin = delegate { };
		public static event TouchEvent UnvalidatedTouchMove = delegate { };
		public static event TouchEvent UnvalidatedTouchEnd = delegate { };
		public static event TouchEvent UnvalidatedTouchCancel = delegate { };

		/// <summary>
		/// If this is empty at Awake, it is filled from the TouchValidator components on this
		/// GameObject.
		/// </summary>
		public List<TouchValidator> touchValidators = new List<TouchValidator>();
		public bool shouldRaycast = true;

		private int _lastTouchCount = 0;
		private bool _touchCountChanged = false;
		//Is the current area where the touch occurred valid by the touch validators.
		private bool _initialTouchValid = true;
		//After transitioning from multi-touch to single-touch, we don't want to send the up event until last touch is lifted
		private bool _multiTouchUntilLifted = false;

		private TouchPhase _simulatedTouchPhase = TouchPhase.Canceled;
		private Vector2 _simulatedTouchDelta = new Vector2(), _simulatedLastTouchPosition = new Vector2();
		private TouchEventData _touchEventData = new TouchEventData();
		private ITouchHandler _touchHandler;
		/// <summary>
		/// Chosen once, on first access: the editor handler in the editor, the device handler
		/// otherwise.
		/// </summary>
		private ITouchHandler TouchHandler {
			get {
				if (_touchHandler == null) {
					if (Application.isEditor) {
						_touchHandler = new EditorTouchHandler();
					} else {
						_touchHandler = new DeviceTouchHandler();
					}
				}
				return _touchHandler;
			}
		}

		private void Awake() {
			if (touchValidators.Count == 0) {
				TouchValidator[] validators = this.gameObject.GetComponents<TouchValidator>();
				foreach(TouchValidator validator in validators) {
					touchValidators.Add(validator);
				}
			}
		}

		public static bool IsTouchDown {
			get { return Singleton<TouchInput>.Instance.TouchHandler.IsTouchDown; }
		}
		public static bool IsTouchUp {
			get { return Singleton<TouchInput>.Instance.TouchHandler.IsTouchUp; }
		}
		public static bool IsTouching {
			get { return Singleton<TouchInput>.Instance.TouchHandler.IsTouching; }
		}
		public static int TouchCount {
			get { return Singleton<TouchInput>.Instance.TouchHandler.TouchCount; }
		}
		//The access to the current touch position
		public static Vector2 TouchPosition {
			get { return Singleton<TouchInput>.Instance.TouchHandler.TouchPosition; }
		}
		//Returns true on the first frame the touch count changed
		public static bool TouchCountChanged {
			get { return Singleton<TouchInput>.Instance._touchCountChanged; }
		}
		/// <summary>
		/// Movement of the touch since the last frame
		/// </summary>
		public static Vector2 TouchDeltaPosition {
			get { return Singleton<TouchInput>.Instance._simulatedTouchDelta; }
		}
		public static Vector2 PreviousTouchPosition {
			get { return TouchInput.TouchPosition - TouchInput.TouchDeltaPosition; }
		}
		public static bool MultiTouchUntilLifted {
			get { return Singleton<TouchInput>.Instance._multiTouchUntilLifted; }
		}
		public static TouchPhase Phase {
			get { return Singleton<TouchInput>.Instance._simulatedTouchPhase; }
		}
		/// <summary>
		/// Suppresses TouchMove for the rest of this touch. TouchEnd and TouchCancel still fire,
		/// and the flag resets on end or cancel.
		/// </summary>
		public void InvalidateCurrentTouch() {
			this._initialTouchValid = false;
			this.ResetSimulatedTouch();
		}
		bool IsTouchValid {
			get {
				Vector2 touchPosition = TouchPosition;
				// Any active, enabled validator that rejects the point invalidates the touch. With
				// no validators the touch is always valid.
				foreach (TouchValidator validator in this.touchValidators) {
					//If the touchValidator is enabled and the touch position is not valid for this validator.
					if (validator.isActiveAndEnabled && !validator.IsTouchValid(touchPosition)) {
						return false;
					}
				}
				return true;
			}
		}

		/// <summary>
		/// The next delta is measured from the current position, so this frame reports zero
		/// movement.
		/// </summary>
		void ResetSimulatedTouch() {
			this._simulatedLastTouchPosition = TouchPosition;
			//TouchDelta is the amount of movement the current touch made since the last frame.
			this._simulatedTouchDelta = Vector2.zero;
		}

		void Update() {
			//There is a different amount of touches on this frame.
			this._touchCountChanged = TouchCount != _lastTouchCount;
			this._lastTouchCount = TouchCount;
			if (IsTouchDown) {
				this.ResetSimulatedTouch();
				_simulatedTouchPhase = TouchPhase.Began;
				if (this.IsTouchValid) {
					this._touchEventData.SetValues(_simulatedLastTouchPosition, TouchPosition, _simulatedTouchDelta, shouldRaycast);
					TouchBegin(this._touchEventData);
					_initialTouchValid = true;
				} else {
					this._initialTouchValid = false;
					this._touchEventData.SetValues(_simulatedLastTouchPosition, TouchPosition, _simulatedTouchDelta, shouldRaycast);
				}
				UnvalidatedTouchBegin(this._touchEventData);
			} else if (IsTouching) { //Is touching
				// A change in touch count restarts delta measurement from the current position, so
				// that frame reports zero movement.
				if (this._touchCountChanged) {
					this.ResetSimulatedTouch();
				} else {
					// For example, last (100, 200) and now (110, 195) give a delta of (10, -5).
					_simulatedTouchDelta = TouchPosition - _simulatedLastTouchPosition;
				}
				this._touchEventData.SetValues(_simulatedLastTouchPosition, TouchPosition, _simulatedTouchDelta, shouldRaycast);
				if (_simulatedTouchDelta.x != 0 || _simulatedTouchDelta.y != 0) {
					_simulatedTouchPhase = TouchPhase.Moved;
				} else {
					_simulatedTouchPhase = TouchPhase.Stationary;
				}
				if (this._initialTouchValid) {
					TouchMove(_touchEventData);
				}
				UnvalidatedTouchMove(this._touchEventData);
				// This is updated after the events, so handlers still see the previous position in
				// LastTouchPosition.
				_simulatedLastTouchPosition = TouchPosition;
			} else if (IsTouchUp) {
				this.ResetSimulatedTouch();
				// After the reset, the event carries the current handler position as both
				// positions, with a zero delta.
				this._touchEventData.SetValues(_simulatedLastTouchPosition, _simulatedLastTouchPosition, _simulatedTouchDelta, shouldRaycast);
				TouchEnd(this._touchEventData);
				UnvalidatedTouchEnd(this._touchEventData);
				// The phase is set after the events, so TouchEnd handlers still see the previous
				// phase.
				_simulatedTouchPhase = TouchPhase.Ended;
				_initialTouchValid = true;
			} else {
				this.ResetSimulatedTouch();
				this._touchEventData.SetValues(_simulatedLastTouchPosition, _simulatedLastTouchPosition, _simulatedTouchDelta, shouldRaycast);
				TouchCancel(this._touchEventData);
				UnvalidatedTouchCancel(this._touchEventData);
				_simulatedTouchPhase = TouchPhase.Canceled;
				_initialTouchValid = true;
			}

			// _lastTouchCount already holds this frame's count. The flag is set above one touch
			// and cleared only at zero, so going from 2 to 1 keeps it set.
			if (_touchCountChanged) {
				//Going to multi-touch
				if (_lastTouchCount > 1) {
					_multiTouchUntilLifted = true;
				}
				//This frame is the frame where multi-touch is lifted.
				else if (_lastTouchCount == 0) {
					_multiTouchUntilLifted = false;
				}
			}
		}
	}
}
