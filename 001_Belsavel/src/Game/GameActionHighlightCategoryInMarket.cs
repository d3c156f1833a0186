/*
 * Opens the shop on one category and subcategory slot. All three constructors reduce their
 * argument to an AppCategorySlotDisplayIndex. Execute turns off the editable item edit mode, sets
 * the shop to that slot and presents it immediately. By the argument order used in
 * GameActionHighlightItemInMarket, Setup gets item id -1 and no arrow. Stop and Undo do nothing.
 */
using UnityEngine;
using Belsavel.Game.Items;
using Belsavel.Core;
using Belsavel.Actions;
using Belsavel.UI;
using Belsavel.GameModes;

namespace Belsavel.Game
{
    public class GameActionHighlightCategoryInMarket : IGameAction
    {
        private AppCategorySlotDisplayIndex _displayIndex;
    
        public GameActionHighlightCategoryInMarket(IAppItem itemMessage)
        {
            _displayIndex = itemMessage.AppCategorySlotDisplayIndex;
        }
        
        public GameActionHighlightCategoryInMarket(AppCategorySlotDisplayIndex displayIndex)
        {
            _displayIndex = displayIndex;
        }
        
        public GameActionHighlightCategoryInMarket(AppCategoryId categoryId)
        {
            _displayIndex = categoryId.GetDisplayIndex();
        }
        
        public void Execute()
        {
            GameModeManager.Instance.DisableGameMode<EditableItemEditMode>();
            
            ShopViewController.Instance.Setup(_displayIndex.categoryIndex, _displayIndex.subCategoryIndex, -1, false, true);
            ShopViewController.Instance.Present(ViewPresentation.Immediate);
        }

        public void Stop()
        {
        }

        public void Undo()
        {
        }
    }
}
