using UnityEngine;
using Belsavel.Core;

namespace Belsavel.InputHandling {
	/// <summary>
	/// Lets one object own a touch from press to release and blocks new presses until the debounce
	/// delay has passed.
	/// </summary>
	public class TouchCoordinator : ISceneChangeResettable {
		
		GameObject _lastTouchedObject;

		public TouchCoordinator(){
			SceneChangeResettableManager.Register(this);
		}

		void ISceneChangeResettable.ResetOnSceneChange(){
			_lastTouchedObject = null;
		}

		/// <summary>
		/// Unregistration depends on the finalizer; while still registered the manager may keep the
		/// instance reachable.
		/// </summary>
		~TouchCoordinator(){
			SceneChangeResettableManager.Unregister(this);
		}
		
		/// <summary>
		/// A refused press while no other finger is down clears the owner, whose release was lost,
		/// so the next press can be accepted once the delay elapses.
		/// </summary>
		public bool OnTouchDown(GameObject touchedObject){
			bool allowed = IsTouchDownAllowed(touchedObject);
			if (allowed){
				_lastTouchedObject = touchedObject;
			} else if (Input.touchCount < 2) {
				_lastTouchedObject = null;
			}
			return allowed;
		}

		public bool OnTouchUp(GameObject touchedObject){
			bool allowed = IsTouchUpAllowed(touchedObject);
			if (allowed){
				DebounceManager.Instance.TouchUp();
				_lastTouchedObject = null;
			}
			return allowed;
		}
		bool IsTouchDownAllowed(GameObject touchedObject){
			return _lastTouchedObject == null && DebounceManager.Instance.HasDelayElapsed();
		}
		bool IsTouchUpAllowed(GameObject touchedObject){
			return _lastTouchedObject == touchedObject;
		}
	}
}
