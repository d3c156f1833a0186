/*
 * Quest action for spendCash. It expects four colon-separated parts, the command followed by cash
 * spent, quest id and task index as integers, and broadcasts a SpendCoinsOnQuestEvent with them.
 * Too few parts or any exception returns false, so the manager moves on to the next handler.
 */
using System;
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Events;
using Belsavel.Core.Initialization;

namespace Belsavel.QuestActions
{
    [Serializable]
    public class SpendCashQuestAction : IQuestAction
    {
        private const int INDEX_OF_CASH_SPENT   = 1;
        private const int INDEX_OF_QUEST_ID     = 2;
        private const int INDEX_OF_TASK_INDEX   = 3;
        private const int NUM_OF_COMPONENTS_IN_COMMAND = 4;

        public bool Perform(string[] commandComponents)
        {
            if (commandComponents.Length < NUM_OF_COMPONENTS_IN_COMMAND)
            {
                return false;
            }
            
            bool status = false;

            // Example: "spendCash:50:12:0" broadcasts cash 50, quest 12, task 0, while
            // "spendCash:abc:12:0" throws in Convert and returns false. The catch also covers
            // exceptions thrown while broadcasting.
            try
            {
                int cashSpent   = Convert.ToInt32(commandComponents[INDEX_OF_CASH_SPENT]);
                int questId     = Convert.ToInt32(commandComponents[INDEX_OF_QUEST_ID]);
                int taskIndex   = Convert.ToInt32(commandComponents[INDEX_OF_TASK_INDEX]);

                EventManager.Broadcast(new SpendCoinsOnQuestEvent(cashSpent, questId, taskIndex));
                status = true;
            }
            catch(Exception)
            {
                status = false;
            }

            return status;
        }

        public string GetCommand()
        {
            return "spendCash";
        }

        public QuestActionPriority GetPriority()
        {
            return QuestActionPriority.Shared;
        }
    }
}
