/*
 * Highlights one shop subcategory slot and disables subcategory interaction while the action runs;
 * Undo clears the highlight to None and re-enables interaction. Stop does nothing, so only Undo
 * reverts the shop state.
 */
using Belsavel.Actions;
using Belsavel.Game.Items;

namespace Belsavel.Game
{
    public class GameActionSpotlightMarketSubcategory : IGameAction
    {
        AppCategorySlotDisplayIndex _displayIndex;

        /// <summary>
        /// Reads the item's slot index once, at construction.
        /// </summary>
        public GameActionSpotlightMarketSubcategory(IAppItem item)
        {
            _displayIndex = item.AppCategorySlotDisplayIndex;
        }

        public GameActionSpotlightMarketSubcategory(AppCategorySlotDisplayIndex displayIndex)
        {
            _displayIndex = displayIndex;
        }

        public void Execute()
        {
            ShopViewController.Instance.HighlightSubcategoryIndex = _displayIndex;
            ShopViewController.Instance.SubcategoryInteractionDisabled = true;
        }

        public void Stop()
        {
        }

        public void Undo()
        {
            ShopViewController.Instance.HighlightSubcategoryIndex = AppCategorySlotDisplayIndex.None;
            ShopViewController.Instance.SubcategoryInteractionDisabled = false;
        }
    }
}
