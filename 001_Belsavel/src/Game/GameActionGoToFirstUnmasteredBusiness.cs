/*
 * Points the player at the first business cell that is not yet mastered, optionally limited to one
 * subcategory. Cells the board model returns for category arguments 3 and 0 are walked in order.
 * Cells missing from the scene or of another subcategory are skipped. The first unmastered cell
 * gets a highlight and a camera move. If no cell qualifies, the market opens on the display slot
 * for category 3 and the requested subcategory. The started actions are not kept, so Stop and Undo
 * do nothing.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Actions;
using Belsavel.InputHandling;
using Belsavel.CellBoard;
using Belsavel.GameModes;
using Belsavel.Items;
using Belsavel.Game.Items;

namespace Belsavel.Game
{
    public class GameActionGoToFirstUnmasteredBusiness : IGameAction
    {
        /// <summary>
        /// -1 means any subcategory and turns off the filter below.
        /// </summary>
        private int _subcategory = -1;

        public GameActionGoToFirstUnmasteredBusiness(int subcategory = -1)
        {
            _subcategory = subcategory;
        }

        public void Execute()
        {
            GameModeManager.Instance.EnableGameMode<LocalBoardMode>();

            foreach(ICellMessage cellMessage in GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellsWithItemCategory(3, 0))
            {
                Cell cell = Cell.GetCellWithCellId(cellMessage.BaseCell.cellId);

                if(cell == null)
                {
                    continue;
                }
                
                if(_subcategory != -1)
                {
                    // The item is loaded only when filtering, so the default -1 skips a load per
                    // cell.
                    IAppItem item = ItemFactory.LoadById<IAppItem>(cell.ItemId);
                    if(item.SubCategory != _subcategory)
                    {
                        continue;
                    }
                }

                AppCellMessage appCellMessage = cell.CellInfo as AppCellMessage;

                if(!appCellMessage.IsMastered())
                {
                    // The highlight is offset 0.1 up from the cell's transform.
                    GameActionHighlightTransform highlightAction = new GameActionHighlightTransform(cell.gameObject.transform, 
                                                                                                   shouldPopIn: true, 
                                                                                                   delay: 0f, 
                                                                                                   offset: new Vector3(0f, 0.1f, 0f));
                    highlightAction.Execute();
                    
                    GameActionCenterCameraOnTransform cameraCenterAction = new GameActionCenterCameraOnTransform(cell.gameObject.transform);
                    cameraCenterAction.Execute();
                    
                    return;
                }
            }
            
            // With the default -1, AppCategoryId also receives -1 as its subcategory.
            AppCategoryId categoryId = new AppCategoryId(3, _subcategory);
            AppCategorySlotDisplayIndex categorySlotDisplayIndex = categoryId.GetDisplayIndex();
            
            GameActionHighlightCategoryInMarket action = new GameActionHighlightCategoryInMarket(categorySlotDisplayIndex);
            action.Execute();
        }

        public void Stop()
        {
        }

        public void Undo()
        {
        }
    }
}
