/*
 * Highlights the pivot of the cell found from the message's cell info, using the direction and
 * position from its position info, and undoes the highlight when the action ends. Both info
 * objects come from LoadFromMessage, which must run before OnActionStarted.
 */
using Belsavel.Actions;
using Belsavel.CellBoard;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionHighlightItem : TutorialAction
    {
        private GameActionHighlightTransform _highlightTransformAction;
        private TutorialActionCellInfo _cellInfo;
        private TutorialActionPositionInfo _positionInfo;

        public override void OnActionStarted()
        {
            Cell cell = _cellInfo.GetCell();
            // Without a cell nothing is highlighted, and the null check turns ending into a no-op.
            if (cell == null)
            {
                return;
            }

            _highlightTransformAction = new GameActionHighlightTransform(cell.pivot, false, 0.0f,
                _positionInfo.Direction, _positionInfo.Position, true);
            _highlightTransformAction.Execute();
        }

        public override void OnActionEnded()
        {
            if (_highlightTransformAction != null)
            {
                _highlightTransformAction.Undo();
            }
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _cellInfo = new TutorialActionCellInfo(message);
            _positionInfo = new TutorialActionPositionInfo(message);

            base.LoadFromMessage(message);
        }
    }
}
