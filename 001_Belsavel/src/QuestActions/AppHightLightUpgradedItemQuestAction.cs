/*
 * Handles the "highLightUpgradedItem" quest command. It finds a board cell whose item matches, by
 * base item id, the second command component. It then highlights that cell and centers the camera
 * on the cell's middle. Perform returns false when no id is given or no matching cell exists.
 */
using System;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.CellBoard;
using Belsavel.Actions;
using UnityEngine;

namespace Belsavel.QuestActions {
    [Serializable]
    public class AppHightLightUpgradedItemQuestAction : IQuestAction {
        private const int INDEX_OF_ITEM_ID = 1;

        public AppHightLightUpgradedItemQuestAction() {
        }

        public bool Perform(string[] commandComponents) {
            if (commandComponents.Length <= 1) {
                return false;
            }
            
            int itemId = Convert.ToInt32(commandComponents[INDEX_OF_ITEM_ID]);
            // The lookup goes by base item id, rather than by the exact item id that highLightItem
            // uses.
            Cell cell = Cell.GetCellWithBaseItemId(itemId);
            if (cell == null) {
                return false;
            }

            // Half the cell size on x and z targets the cell's middle, so a 2x2 cell yields the
            // offset (1, 0, 1).
            Vector3 offset = new Vector3(cell.Size.x / 2.0f, 0, cell.Size.y / 2.0f);
            var highlightAction = new GameActionHighlightTransform(cell.transform, true, 10, Direction.Up, Vector3.zero, true, false, offset);
            var centerCameraAction = new GameActionCenterCameraOnTransform(cell.transform, offset);
                
            highlightAction.Execute ();
            centerCameraAction.Execute ();
            return true;
        }

        public string GetCommand() {
            return "highLightUpgradedItem";
        }

        public QuestActionPriority GetPriority() {
            return QuestActionPriority.GameSpecific;
        }
    }
}
