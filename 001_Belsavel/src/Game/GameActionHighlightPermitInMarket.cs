/*
 * Opens the market on the category slot for a permit. The work is handed to a
 * GameActionHighlightCategoryInMarket built in Execute. Stop and Undo forward to that action only
 * after Execute has created it.
 */
using Belsavel.Actions;

namespace Belsavel.Game
{
    public class GameActionHighlightPermitInMarket : IGameAction
    {
        private Permit _permit;
        private GameActionHighlightCategoryInMarket _highlightCategoryInMarketAction;

        public GameActionHighlightPermitInMarket(Permit permit)
        {
            _permit = permit;
        }

        public GameActionHighlightPermitInMarket(int itemId)
        {
            _permit = new Permit(itemId, 1);
        }

        public void Execute()
        {
            // The display index comes from category 3 and the permit item's subcategory.
            AppCategoryId categoryId = new AppCategoryId(3, _permit.appItem.SubCategory);
            AppCategorySlotDisplayIndex categorySlotDisplayIndex = categoryId.GetDisplayIndex();
            if (_permit.IsUniversal())
            {
                // A universal permit keeps that category index but is shown at subcategory index 0
                // instead of its own.
                categorySlotDisplayIndex.subCategoryIndex = 0;
            }
            _highlightCategoryInMarketAction = new GameActionHighlightCategoryInMarket(categorySlotDisplayIndex);
            _highlightCategoryInMarketAction.Execute();
        }

        public void Stop()
        {
            if(_highlightCategoryInMarketAction != null) _highlightCategoryInMarketAction.Stop();
        }

        public void Undo()
        {
            if(_highlightCategoryInMarketAction != null) _highlightCategoryInMarketAction.Undo();
        }
    }
}
