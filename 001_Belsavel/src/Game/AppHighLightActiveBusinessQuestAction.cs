/*
 * Handles the "HighLightActiveBusiness" quest command by running a game action that goes to the
 * first unmastered business. The search can be narrowed to a subcategory read from the second
 * command component. Perform returns true whenever it finishes without throwing.
 */
using System;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.QuestActions;
using Belsavel.Actions;
using UnityEngine;

namespace Belsavel.Game {   
    [Serializable]
    public class AppHighLightActiveBusinessQuestAction : IQuestAction {
        private const int INDEX_OF_SUBCATEGORY = 1;
        
        public bool Perform (string[] commandComponents) { 
            // -1 is passed on when the command has no subcategory component. A component that is
            // not a number makes Convert.ToInt32 throw.
            int subCategory = -1;
            
            if (commandComponents.Length > 1) {
                subCategory = Convert.ToInt32(commandComponents[INDEX_OF_SUBCATEGORY]);
            }

            GameActionGoToFirstUnmasteredBusiness gotoAction = new GameActionGoToFirstUnmasteredBusiness(subCategory);
            gotoAction.Execute();
            
            return true;
        }
        
        public string GetCommand () { 
            return "HighLightActiveBusiness";
        }
        
        public QuestActionPriority GetPriority () {
            return QuestActionPriority.GameSpecific;
        }
    }
}
