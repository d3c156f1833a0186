using System;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.CameraTools
{
    /// <summary>
    /// Runs the camera states on this camera: one at a time, from the starting state on, handing
    /// it the player's moves and zooms and its fixed update.
    /// </summary>
    [RequireComponent(typeof(Camera))]
    public class CameraController : MonoBehaviour
    {
        /// <summary>
        /// Raised when the player starts to move the camera.
        /// </summary>
        public static event Action OnCameraMoveStarted = delegate {};

        public CameraStateBehaviour.CameraState startingState = CameraStateBehaviour.CameraState.PlaneLocomotion;

        private Dictionary<CameraStateBehaviour.CameraState, CameraStateBehaviour> _states;
        private CameraStateBehaviour _currentState;
        private bool _moving;

        /// <summary>
        /// The layers the main camera draws.
        /// </summary>
        public static LayerMask GetLayerMask()
        {
            return Camera.main.cullingMask;
        }

        public static void SetLayerMask(LayerMask layerMask)
        {
            Camera.main.cullingMask = layerMask;
        }

        /// <summary>
        /// The states on this camera by id, gathered on first use, so states may ask for them in
        /// their own Awake.
        /// </summary>
        private Dictionary<CameraStateBehaviour.CameraState, CameraStateBehaviour> States
        {
            get
            {
                if (_states == null)
                {
                    _states = new Dictionary<CameraStateBehaviour.CameraState, CameraStateBehaviour>();
                    foreach (CameraStateBehaviour state in GetComponents<CameraStateBehaviour>())
                    {
                        _states[state.StateID] = state;
                    }
                }
                return _states;
            }
        }

        void Start()
        {
            ChangeState(startingState);
        }

        void FixedUpdate()
        {
            if (_currentState != null)
            {
                _currentState.OnFixedUpdateState();
            }
        }

        /// <summary>
        /// Leaves the current state and enters the one given; a state this camera lacks leaves
        /// the current one on.
        /// </summary>
        public void ChangeState(CameraStateBehaviour.CameraState stateId)
        {
            CameraStateBehaviour nextState;
            if (!States.TryGetValue(stateId, out nextState))
            {
                return;
            }
            if (_currentState != null)
            {
                _currentState.OnExitState();
            }
            _currentState = nextState;
            _currentState.OnEnterState();
        }

        public CameraStateBehaviour GetCurrentState()
        {
            return _currentState;
        }

        public CameraStateBehaviour GetStartingState()
        {
            CameraStateBehaviour state;
            States.TryGetValue(startingState, out state);
            return state;
        }

        public Ray ScreenPointToRay(Vector3 screenPoint)
        {
            return GetComponent<Camera>().ScreenPointToRay(screenPoint);
        }

        public void MoveCameraTarget(Vector3 deltaMovementVector)
        {
            if (!_moving)
            {
                _moving = true;
                OnCameraMoveStarted();
            }
            if (_currentState != null)
            {
                _currentState.MoveCameraTarget(deltaMovementVector);
            }
        }

        public void UpdateTouchPosition(Vector2 touchPosition)
        {
            if (_currentState != null)
            {
                _currentState.UpdateTouchPosition(touchPosition);
            }
        }

        public void ZoomCameraTarget(float deltaMagnitudeDiff, Vector2 zoomCenter, Touch[] touches = null)
        {
            if (_currentState != null)
            {
                _currentState.ZoomCameraTarget(deltaMagnitudeDiff, zoomCenter, touches);
            }
        }

        public void HandleEndMovment()
        {
            _moving = false;
            if (_currentState != null)
            {
                _currentState.HandleEndMovment();
            }
        }
    }
}
