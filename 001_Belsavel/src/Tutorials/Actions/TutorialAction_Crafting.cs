/*
 * Holds two tutorial actions that drive a cell's CraftCellBehaviour directly. One harvests the
 * cell's craft; the other starts a craft whose id comes from the message and can fertilize it.
 * Each resolves its cell from the message's cell info set in LoadFromMessage, and does nothing if
 * the cell or its crafting component is missing. Neither action reverts anything when it ends.
 */
using Belsavel.CellBoard;
using Belsavel.Crafting;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionHarvestCraft : TutorialAction
    {
        private TutorialActionCellInfo _cellInfo;

        public override void OnActionStarted()
        {
            Cell cell = _cellInfo.GetCell();
            if (cell == null)
            {
                return;
            }

            CraftCellBehaviour craftCellBehaviour = cell.GetComponent<CraftCellBehaviour>();
            if (craftCellBehaviour == null)
            {
                return;
            }

            craftCellBehaviour.HarvestCraft();
        }

        public override void OnActionEnded() { }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _cellInfo = new TutorialActionCellInfo(message);
            base.LoadFromMessage(message);
        }
    }

    public class TutorialActionStartCraft : TutorialAction
    {
        private TutorialActionCellInfo _cellInfo;
        /// <summary>
        /// _craftId and _fertilize are copied from message.craftInfo in LoadFromMessage, so
        /// LoadFromMessage must run before start.
        /// </summary>
        protected int _craftId;
        protected bool _fertilize;


        public override void OnActionStarted()
        {
            Cell cell = _cellInfo.GetCell();
            if (cell == null)
            {
                return;
            }

            CraftCellBehaviour craftCellBehaviour = cell.GetComponent<CraftCellBehaviour>();
            if (craftCellBehaviour == null)
            {
                return;
            }

            craftCellBehaviour.StartCraft(_craftId);
            // Fertilize is called only after StartCraft, and only when the message asked for it.
            if (_fertilize)
            {
                craftCellBehaviour.Fertilize();
            }
        }

        public override void OnActionEnded() { }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _cellInfo = new TutorialActionCellInfo(message);

            _craftId = message.craftInfo.craftId;
            _fertilize = message.craftInfo.fertilize;

            base.LoadFromMessage(message);
        }
    }
}
