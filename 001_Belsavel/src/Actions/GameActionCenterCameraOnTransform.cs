using System;
using Belsavel.CameraTools;
using UnityEngine;

namespace Belsavel.Actions
{
    /// <summary>
    /// Slides the main camera until the transform, moved by the offset, is in the middle of the
    /// screen, then gives the camera back its state. Undo puts the camera back where it was.
    /// </summary>
    public class GameActionCenterCameraOnTransform : IGameAction
    {
        private Transform _target;
        private Vector3 _offset;
        private Action _onComplete;

        private CameraController _cameraController;
        private CameraStateBehaviour.CameraState _previousState;
        private Vector3 _previousCameraPosition;
        private bool _centering;

        public GameActionCenterCameraOnTransform(Transform target, Vector3 offset = default(Vector3), Action onComplete = null)
        {
            _target = target;
            _offset = offset;
            _onComplete = onComplete;
        }

        /// <summary>
        /// Does nothing without a main camera that a camera controller drives.
        /// </summary>
        public void Execute()
        {
            _cameraController = Camera.main != null ? Camera.main.GetComponent<CameraController>() : null;
            if (_cameraController == null || _target == null)
            {
                return;
            }

            _previousState = _cameraController.GetCurrentState().StateID;
            _previousCameraPosition = _cameraController.transform.position;

            _cameraController.ChangeState(CameraStateBehaviour.CameraState.CenterPosition);
            CameraStateCenter centerState = _cameraController.GetCurrentState() as CameraStateCenter;
            if (centerState == null)
            {
                return;
            }

            _centering = true;
            centerState.CenterBoardPosition(_target.position + _offset, _previousState, () =>
            {
                _centering = false;
                if (_onComplete != null)
                {
                    _onComplete();
                }
            });
        }

        /// <summary>
        /// Leaves the camera where it is and gives it back its state.
        /// </summary>
        public void Stop()
        {
            if (_centering)
            {
                _centering = false;
                _cameraController.ChangeState(_previousState);
            }
        }

        public void Undo()
        {
            if (_cameraController == null)
            {
                return;
            }
            Stop();
            _cameraController.transform.position = _previousCameraPosition;
        }
    }
}
