/*
 * Handles the "HighLightCategorySubcategoryInMarket" quest command. It reads a category and an
 * optional subcategory from the command components and turns the pair into a market slot display
 * index through AppCategoryId. It then runs a game action that highlights that slot in the market.
 * Perform returns false only when the category component is missing.
 */
using System;
using Belsavel.Core.GameContext;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.GlobalCraftQueue;
using Belsavel.Items;
using Belsavel.CellBoard;
using Belsavel.Actions;
using Belsavel.Core;
using Belsavel.QuestActions;
using UnityEngine;

namespace Belsavel.Game
{   
    [Serializable]
    public class AppHighLightCategorySubcategoryInMarketQuestAction : IQuestAction
    {
        private const int INDEX_OF_CATEGORY = 1;
        private const int INDEX_OF_SUBCATEGORY = 2;
        
        public bool Perform(string[] commandComponents)
        {
            // The category must be at index 1. With one component or fewer, nothing is highlighted
            // and false is returned.
            if (commandComponents.Length <= 1) {
                return false;
            }

            int category = Convert.ToInt32(commandComponents[INDEX_OF_CATEGORY]);
            // The subcategory defaults to 0 when only a category is given, so components ["X",
            // "3"] become AppCategoryId(3, 0).
            int subCategory = 0;

            if (commandComponents.Length > 2) {
                subCategory = Convert.ToInt32(commandComponents[INDEX_OF_SUBCATEGORY]);
            }

            AppCategoryId appCategoryId = new AppCategoryId(category, subCategory);
            // The display index, not the raw category pair, is what the highlight action takes.
            AppCategorySlotDisplayIndex categoryDisplayIndex = appCategoryId.GetDisplayIndex();

            GameActionHighlightCategoryInMarket setPointerOnCategory = new GameActionHighlightCategoryInMarket(categoryDisplayIndex);
            setPointerOnCategory.Execute();
            
            return true;
        }
        
        public string GetCommand()
        {
            return "HighLightCategorySubcategoryInMarket";
        }
        
        public QuestActionPriority GetPriority()
        {
            return QuestActionPriority.GameSpecific;
        }
    }
}
