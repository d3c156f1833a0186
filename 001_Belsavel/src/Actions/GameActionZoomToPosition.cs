using Belsavel.CameraTools;
using UnityEngine;

namespace Belsavel.Actions
{
    /// <summary>
    /// Animates the main camera to a position through its animate-to state, which caches the pose
    /// the camera had when it entered that state. Undo animates the camera back to that cached
    /// pose and then gives it back the state it had before Execute, or its starting state when
    /// this action did not move it; so an action built at the camera's position and only undone
    /// takes the camera back to where the last zoom started. Without a camera controller or an
    /// animate-to state nothing moves, and the action counts as finished at once.
    /// </summary>
    public class GameActionZoomToPosition : IGameAction
    {
        private Vector3 _position;
        private CameraController _cameraController;
        private CameraStateBehaviour.CameraState? _previousState;
        private bool _animating;

        public GameActionZoomToPosition(Vector3 position)
        {
            _position = position;
        }

        public void Execute()
        {
            _cameraController = Camera.main != null ? Camera.main.GetComponent<CameraController>() : null;
            if (_cameraController == null)
            {
                OnExecuteFinished();
                return;
            }

            CameraStateBehaviour currentState = _cameraController.GetCurrentState();
            _previousState = currentState != null ? currentState.StateID : _cameraController.startingState;

            _cameraController.ChangeState(CameraStateBehaviour.CameraState.AnimateToPosition);
            CameraStateAnimateTo animateTo = _cameraController.GetCurrentState() as CameraStateAnimateTo;
            if (animateTo == null)
            {
                OnExecuteFinished();
                return;
            }

            Transform cameraTransform = _cameraController.transform;
            _animating = true;
            animateTo.PlayAnimationToPositionAndRotation(cameraTransform.position, TargetPosition(cameraTransform),
                cameraTransform.localRotation.eulerAngles, TargetRotation(cameraTransform), () =>
                {
                    _animating = false;
                    OnExecuteFinished();
                });
        }

        /// <summary>
        /// Leaves the camera where it is and gives it back its state.
        /// </summary>
        public void Stop()
        {
            if (_animating)
            {
                _animating = false;
                _cameraController.ChangeState(_previousState.Value);
            }
        }

        public void Undo()
        {
            _animating = false;

            CameraController cameraController = Camera.main != null ? Camera.main.GetComponent<CameraController>() : null;
            CameraStateAnimateTo animateTo = cameraController != null ? cameraController.GetCurrentState() as CameraStateAnimateTo : null;
            if (animateTo == null)
            {
                OnUndoFinished();
                return;
            }

            CameraStateBehaviour.CameraState stateAfterUndo = _previousState.HasValue ? _previousState.Value : cameraController.startingState;
            Transform cameraTransform = cameraController.transform;
            animateTo.PlayAnimationToPositionAndRotation(cameraTransform.position, animateTo.CameraCachePosition,
                cameraTransform.localRotation.eulerAngles, animateTo.CameraCacheRotation, () =>
                {
                    cameraController.ChangeState(stateAfterUndo);
                    OnUndoFinished();
                });
        }

        /// <summary>
        /// Where the camera goes, read when the action runs.
        /// </summary>
        protected virtual Vector3 TargetPosition(Transform cameraTransform)
        {
            return _position;
        }

        /// <summary>
        /// The camera's local Euler angles at the end; by default it keeps its rotation.
        /// </summary>
        protected virtual Vector3 TargetRotation(Transform cameraTransform)
        {
            return cameraTransform.localRotation.eulerAngles;
        }

        protected virtual void OnExecuteFinished()
        {
        }

        protected virtual void OnUndoFinished()
        {
        }
    }
}
