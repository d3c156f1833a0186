/*
 * Handles the "highLightItemInMarketStorageFirst" quest command. It highlights the item whose id
 * is the second command component in the market, with an upward pointer. Perform returns false
 * only when no item id is supplied.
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
    public class AppHighLightItemInMarketStorageFirst : IQuestAction {

        private const int INDEX_OF_ITEM_ID = 1;
        
        public bool Perform (string[] commandComponents) { 
            if (commandComponents.Length <= 1) return false;
            
            int itemId = Convert.ToInt32 (commandComponents [INDEX_OF_ITEM_ID]);
            // Direction.Up sets the pointer direction. The three true flags are options of
            // GameActionHighlightItemInMarket and are not interpreted here.
            GameActionHighlightItemInMarket highlightAction = new GameActionHighlightItemInMarket(itemId, true, Direction.Up, true, true);
            
            highlightAction.Execute();
            return true;
        }
        
        public string GetCommand () { 
            return "highLightItemInMarketStorageFirst";
        }
        
        public QuestActionPriority GetPriority () {
            return QuestActionPriority.GameSpecific;
        }
    }
}
