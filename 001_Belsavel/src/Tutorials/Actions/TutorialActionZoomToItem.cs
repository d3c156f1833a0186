/*
 * Zooms the camera to the pivot world position of the cell found from the message's cell info,
 * using the distance and position from its position info, and reverts the zoom when the action
 * ends. The CameraController is cached at start, and the completion checks read that cached
 * reference instead of looking it up again.
 */
using Belsavel.Actions;
using Belsavel.CameraTools;
using Belsavel.CellBoard;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionZoomToItem : TutorialAction
    {
        private GameActionZoomToTransform _zoomToTransformAction;
        private TutorialActionCellInfo _cellInfo;
        private TutorialActionPositionInfo _positionInfo;
        private CameraController _cameraController;

        public override void OnActionStarted()
        {
            Cell cell = _cellInfo.GetCell();
            if (cell == null)
            {
                return;
            }

            // Cached only after a cell is found; with no cell, _cameraController stays null and
            // IsFinishedLoading reports done immediately.
            _cameraController = Camera.main.GetComponent<CameraController>();
            _zoomToTransformAction = new GameActionZoomToTransform(cell.PivotWorldPosition,
                _positionInfo.Distance, _positionInfo.Position);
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
            // Null when no cell was found at start or the main camera has no CameraController; in
            // both cases there is nothing to wait for.
            if (_cameraController == null)
            {
                return true;
            }

            // Finished once the camera leaves its animate-to state or reaches the destination.
            CameraStateAnimateTo currentState = _cameraController.GetCurrentState() as CameraStateAnimateTo;
            if (currentState == null)
            {
                return true;
            }

            return currentState.HasReachedDestination;
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _cellInfo = new TutorialActionCellInfo(message);
            _positionInfo = new TutorialActionPositionInfo(message);
            base.LoadFromMessage(message);
        }
    }
}
