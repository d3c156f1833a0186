/*
 * Skips the whole current tutorial through TutorialManager when the message's cell info resolves
 * to no cell. If the cell exists, the action does nothing and the tutorial continues.
 */
using Belsavel.CellBoard;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionSkipIfCellItemMissing : TutorialAction
    {
        private TutorialActionCellInfo _cellInfo;

        public override void OnActionStarted()
        {
            Cell cell = _cellInfo.GetCell();
            if (cell == null)
            {
                TutorialManager.Instance.SkipCurrentTutorial();
            }
        }

        public override void OnActionEnded() { }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _cellInfo = new TutorialActionCellInfo(message);
            base.LoadFromMessage(message);
        }
    }
}
