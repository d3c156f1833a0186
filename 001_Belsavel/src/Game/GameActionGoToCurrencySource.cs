/*
 * Sends the player to where a currency comes from. Only the timed-order-set reward currency is
 * handled. For it, the board switches to local mode, the timed-order-set item is reduced to its
 * base upgrade item, and the camera centers on and highlights the pivot of the cell holding that
 * base item. Any other currency id does nothing. Undo and Stop forward only to the sub-actions
 * that were actually created.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Actions;
using Belsavel.InputHandling;
using Belsavel.CellBoard;
using Belsavel.GameModes;
using Belsavel.Items;

namespace Belsavel.Game
{
    public class GameActionGoToCurrencySource : IGameAction 
    {
        private const float kCenterOffset = 1.0f;
        
        private GameActionCenterCameraOnTransform _cameraCenterAction;
        private GameActionHighlightTransform _highlightAction;
        private int _currencyId;

        public GameActionGoToCurrencySource(int currencyId)
        {
            _currencyId = currencyId;
        }

        public void Execute()
        {
            if (_currencyId == GameContextModel<AppConstantsMessage, AppConstants>.Instance.TimedOrderSetRewardCurrencyId)
            {
                // The currency id is mapped to an item through app constants, not looked up
                // directly.
                GoToBaseCell(GameContextModel<AppConstantsMessage, AppConstants>.Instance.TimedOrderSetItemId);
            }
        }

        private void GoToBaseCell(int itemId)
        {
            GameModeManager.Instance.EnableGameMode<LocalBoardMode>();
            int baseItemId = ItemUpgradeManager.Instance.BaseItemId(itemId);

            // The cell is found by base item id, so any upgraded level of the item leads to the
            // same cell.
            Cell cell = Cell.GetCellWithBaseItemId(baseItemId);
            if (cell == null)
            {
                // With no cell, neither sub-action exists and Undo and Stop stay no-ops.
                return;
            }

            _cameraCenterAction = new GameActionCenterCameraOnTransform(cell.pivot);
            _cameraCenterAction.Execute();

            _highlightAction = new GameActionHighlightTransform(cell.pivot, shouldPopIn: true, delay: 0f);
            _highlightAction.Execute();
        }

        public void Undo()
        {
            if(_cameraCenterAction != null)
            {
                _cameraCenterAction.Undo();
            }
            
            if(_highlightAction != null)
            {
                _highlightAction.Undo();
            }
        }

        public void Stop()
        {
            if(_cameraCenterAction != null)
            {
                _cameraCenterAction.Stop();
            }
            
            if(_highlightAction != null)
            {
                _highlightAction.Stop();
            }
        }
    }
}
