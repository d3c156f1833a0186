/*
 * Sends the camera back by building a zoom-to-position action from the camera's current position
 * and calling Undo on it rather than Execute. The action finishes when the camera is not in an
 * animate-to state or has reached its destination.
 */
using Belsavel.Actions;
using Belsavel.CameraTools;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionReturnCameraToInitialPosition : TutorialAction
    {
        private GameActionZoomToPosition _gameAction;

        public override void OnActionStarted()
        {
            _gameAction = new GameActionZoomToPosition(Camera.main.transform.position);
            _gameAction.Undo();
        }

        public override void OnActionEnded() { }

        public override bool IsExitConditionMet()
        {
            return IsFinishedLoading();
        }

        public override bool IsFinishedLoading()
        {
            CameraController cameraController = Camera.main.GetComponent<CameraController>();
            CameraStateAnimateTo currentState = cameraController.GetCurrentState() as CameraStateAnimateTo;
            if (currentState == null)
            {
                return true;
            }

            return currentState.HasReachedDestination;
        }
    }
}
