/*
 * Zooms the camera to the first transform from the message's object info, at the distance and
 * position taken from its position info, and undoes the zoom when the action ends. Loading and
 * exit both complete once the main camera is no longer in an animate-to state, or once that state
 * has reached its destination.
 */
using Belsavel.Actions;
using Belsavel.CameraTools;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionZoomToGameObject : TutorialAction
    {
        private GameActionZoomToTransform _zoomToTransformAction;
        private TutorialActionGameObjectInfo _gameObjectInfo;
        private TutorialActionPositionInfo _positionInfo;

        public override void OnActionStarted()
        {
            Transform[] transformList = _gameObjectInfo.GetTransformList();
            // With no transform no zoom is made, so the null check in OnActionEnded skips Undo.
            if (transformList.Length <= 0)
            {
                return;
            }

            _zoomToTransformAction = new GameActionZoomToTransform(transformList[0], _positionInfo.Distance,
                _positionInfo.Position);
            _zoomToTransformAction.Execute();
        }

        public override void OnActionEnded()
        {
            if (_zoomToTransformAction != null)
            {
                _zoomToTransformAction.Undo();
            }
        }

        public override bool IsExitConditionMet()
        {
            return IsFinishedLoading();
        }

        public override bool IsFinishedLoading()
        {
            CameraController cameraController = Camera.main.GetComponent<CameraController>();
            // Any other state counts as finished, so the check passes at once if the zoom
            // animation was replaced or never began.
            CameraStateAnimateTo currentState = cameraController.GetCurrentState() as CameraStateAnimateTo;
            if (currentState == null)
            {
                return true;
            }

            return currentState.HasReachedDestination;
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _gameObjectInfo = new TutorialActionGameObjectInfo(message);
            _positionInfo = new TutorialActionPositionInfo(message);

            base.LoadFromMessage(message);
        }
    }
}
