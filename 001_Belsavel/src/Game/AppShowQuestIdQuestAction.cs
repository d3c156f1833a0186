/*
 * Handles the "showQuestId" quest command by opening the quest UI for the id in the second
 * component, but only when that quest is currently active.
 */
namespace Belsavel.Game
{
    using Belsavel.QuestActions;
    using Belsavel.Quests;
    using System;

    [Serializable]
    public class AppShowQuestIdQuestAction : IQuestAction
    {
        private const int INDEX_OF_ID = 1;

        public bool Perform(string[] commandComponents)
        {
            if (commandComponents.Length > 1)
            {
                int questId = Convert.ToInt32(commandComponents[1]);
                // An inactive quest makes the command fail, so the UI is never opened for it.
                if (!QuestManager.Instance.IsActiveQuest(questId))
                {
                    return false;
                }
                QuestUIManager.Instance.ShowQuestUI(questId);
                return true;
            }
            return false;
        }

        public string GetCommand()
        {
            return "showQuestId";
        }

        public QuestActionPriority GetPriority()
        {
            return QuestActionPriority.GameSpecific;
        }
    }
}
