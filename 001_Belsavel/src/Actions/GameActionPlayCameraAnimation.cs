/*
 * Saves the main camera's current state, position and rotation, then switches the camera into its
 * play-animation state. Stop returns to the saved state only while the animation state is still
 * current. Undo does that too, then moves the camera back to where Execute found it. Execute must
 * run first: Stop and Undo do nothing while no controller was found.
 */
using Belsavel.CameraTools;
using UnityEngine;

namespace Belsavel.Actions
{
    /// <summary>
    /// Puts the main camera in its play-animation state, which plays the camera's animation. Stop
    /// gives the camera back the state it had; Undo also puts it back where it was.
    /// </summary>
    public class GameActionPlayCameraAnimation : IGameAction
    {
        private CameraController _cameraController;
        private CameraStateBehaviour.CameraState _previousState;
        private Vector3 _previousCameraPosition;
        private Quaternion _previousCameraRotation;

        public void Execute()
        {
            _cameraController = Camera.main != null ? Camera.main.GetComponent<CameraController>() : null;
            if (_cameraController == null)
            {
                return;
            }

            CameraStateBehaviour currentState = _cameraController.GetCurrentState();
            // When the camera has no current state, the controller's starting state is used
            // instead, so Stop always has a state to return to.
            _previousState = currentState != null ? currentState.StateID : _cameraController.startingState;
            _previousCameraPosition = _cameraController.transform.position;
            _previousCameraRotation = _cameraController.transform.rotation;

            _cameraController.ChangeState(CameraStateBehaviour.CameraState.PlayAnimation);
        }

        public void Stop()
        {
            // If something else has already moved the camera out of the animation state, Stop
            // leaves that newer state alone.
            if (_cameraController != null && _cameraController.GetCurrentState() is CameraStatePlayAnimation)
            {
                _cameraController.ChangeState(_previousState);
            }
        }

        public void Undo()
        {
            if (_cameraController == null)
            {
                return;
            }
            // The state is restored before the transform, so the saved position and rotation are
            // the last values applied.
            Stop();
            _cameraController.transform.position = _previousCameraPosition;
            _cameraController.transform.rotation = _previousCameraRotation;
        }
    }
}
