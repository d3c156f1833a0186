/*
 * Quest action for highLightItem. It parses the second part as an item id, finds the board cell
 * holding that item, then highlights the cell's transform and centers the camera on it. It returns
 * false when the id part is missing or no cell matches.
 */
using System;
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Actions;
using Belsavel.Core.Initialization;
using Belsavel.Events;
using Belsavel.Quests;

namespace Belsavel.QuestActions
{
    [Serializable]
    public class HighLightItemQuestAction : IQuestAction
    {
        private const int INDEX_OF_ITEM_ID = 1;

        public bool Perform(string[] commandComponents)
        {
            if (commandComponents.Length <= INDEX_OF_ITEM_ID)
            {
                return false;
            }

            // A non-numeric id makes Convert.ToInt32 throw, and Perform does not catch it.
            int itemId = Convert.ToInt32(commandComponents[INDEX_OF_ITEM_ID]);
            Cell cell = Cell.GetCellWithItemId(itemId);

            if (cell == null)
            {
                return false;
            }

            var highLightTransform = new GameActionHighlightTransform(cell.transform);
            var centerCameraOnTransform = new GameActionCenterCameraOnTransform(cell.transform);

            highLightTransform.Execute();
            centerCameraOnTransform.Execute();

            return true;
        }

        public string GetCommand()
        {
            return "highLightItem";
        }

        public QuestActionPriority GetPriority()
        {
            return QuestActionPriority.Shared;
        }
    }
}
