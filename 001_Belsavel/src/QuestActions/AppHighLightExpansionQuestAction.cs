/*
 * Handles the "HighLightExpansion" quest command by finding an active board expansion, pointing at
 * it with an upward highlight and centering the camera on it. With an id in the second component,
 * it looks up that exact active expansion; with no id, it takes any active expansion sign. Perform
 * returns false whenever the lookup finds nothing.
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

namespace Belsavel.QuestActions
{   
    [Serializable]
    public class AppHighLightExpansionQuestAction : IQuestAction
    {
        private const int INDEX_OF_EXPANSION_ID = 1;
        
        public bool Perform(string[] commandComponents)
        {
            GameObject expansionGameObject;
            
            // Check if there are any arguments.
            if (commandComponents.Length > 1){
                // A component that is not a number makes Convert.ToInt32 throw rather than return
                // false.
                int expansionId = Convert.ToInt32(commandComponents[INDEX_OF_EXPANSION_ID]);
                expansionGameObject = BoardExpansionFeature.GetActiveExpansionWithExpansionId(expansionId);
                if (expansionGameObject == null) {
                    return false;
                }
            } else {
                // Without an id, any active expansion sign is accepted, and BoardExpansionFeature
                // decides which one is returned.
                expansionGameObject = BoardExpansionFeature.GetAnyActiveExpansionSign();
                if (expansionGameObject == null) {
                    return false;
                }
            }

                
            // No center offset is passed here, unlike the cell-based highlight actions, so the
            // shorter constructor overloads are used for both actions.
            GameActionHighlightTransform highlightAction = new GameActionHighlightTransform(
                expansionGameObject.transform,
                true,
                10,
                Direction.Up
            );
            GameActionCenterCameraOnTransform centerCameraAction = new GameActionCenterCameraOnTransform(expansionGameObject.transform);
            // The highlight is started before the camera is moved, the same order as the cell
            // highlight actions use.
            highlightAction.Execute();
            centerCameraAction.Execute();
            return true;
        }
        
        public string GetCommand()
        {
            return "HighLightExpansion";
        }
        
        public QuestActionPriority GetPriority()
        {
            return QuestActionPriority.GameSpecific;
        }
    }
}
