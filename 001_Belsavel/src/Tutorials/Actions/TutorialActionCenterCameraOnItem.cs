/*
 * Looks up a board cell from the message's cell info and runs a game action that centers the
 * camera on that cell's transform with a zero offset. Loading and exit both count as done once the
 * main camera is no longer in an animate-to state, or once that state reports it has reached its
 * destination.
 */
using Belsavel.Actions;
using Belsavel.CameraTools;
using Belsavel.CellBoard;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionCenterCameraOnItem : TutorialAction
    {
        private TutorialActionCellInfo _cellInfo;

        private GameActionCenterCameraOnTransform _centerAction;

        public override void OnActionStarted()
        {
            Cell cell = _cellInfo.GetCell();
            // With no cell found, no camera move is started and the action has no effect.
            if (cell == null)
            {
                return;
            }

            _centerAction = new GameActionCenterCameraOnTransform(cell.transform, default(Vector3));
            _centerAction.Execute();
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
            // Any other camera state, including one that replaced the animation, counts as
            // finished.
            if (currentState == null)
            {
                return true;
            }

            return currentState.HasReachedDestination;
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _cellInfo = new TutorialActionCellInfo(message);
            base.LoadFromMessage(message);
        }
    }
}
