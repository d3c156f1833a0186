/*
 * Handles the "highLightItem" quest command. It checks that the id in the second command component
 * loads as a valid item. If that item sits on a board cell, it highlights the cell and centers the
 * camera on it. Otherwise it hands the same command components to HighLightItemInMarketAction. It
 * returns false for a missing id, an invalid item or a failed market highlight.
 */
using System;
using Belsavel.QuestActions;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.GlobalCraftQueue;
using Belsavel.Items;
using Belsavel.CellBoard;
using Belsavel.Actions;
using UnityEngine;

namespace Belsavel.Game {   
    [Serializable]
    public class AppHighLightItemQuestAction : IQuestAction {

        private const int INDEX_OF_ITEM_ID = 1;
        
        public bool Perform (string[] commandComponents) { 
            if (commandComponents.Length <= 1) {
                return false;
            }
            
            int itemId = Convert.ToInt32 (commandComponents [INDEX_OF_ITEM_ID]);
            IAppItem item = ItemFactory.LoadById<IAppItem>(itemId);
            // An id that does not load as a valid item stops here, before any board or market
            // lookup.
            if (!item.IsValid()) {
                return false;
            }
            
            Cell itemCell = Cell.GetCellWithItemId (itemId);
            if (itemCell == null) {
                // The market action receives the unchanged components, so it reads the same item
                // id at index 1.
                HighLightItemInMarketAction highlightAction = new HighLightItemInMarketAction ();
                if (!highlightAction.Perform (commandComponents)) {
                    return false;
                }   
            } else {
                // The offset moves the target from the cell's transform to its middle, using half
                // of Size.x and half of Size.y, with Size.y mapped to world z. A 4x2 cell gives
                // (2, 0, 1). Both the highlight and the camera action use this offset.
                Vector3 offset = new Vector3 (itemCell.Size.x / 2.0f, 0, itemCell.Size.y / 2.0f);
                var highlightAction = new GameActionHighlightTransform (itemCell.transform, true, 10, Direction.Up, Vector3.zero, true, false, offset);
                var centerCameraAction = new GameActionCenterCameraOnTransform (itemCell.transform, offset);

                highlightAction.Execute ();
                centerCameraAction.Execute ();
            }
                
            return true;
        }
        
        public string GetCommand () { 
            return "highLightItem";
        }
        
        public QuestActionPriority GetPriority () {
            return QuestActionPriority.GameSpecific;
        }
    }
}
