/*
 * Handles the "showEventBuildingId" quest command. If the world event is active and its progress
 * has reached the threshold for the given item, that item is highlighted in the market. Otherwise
 * the world event view is opened through the quest action manager.
 */
namespace Belsavel.Game
{
    using Belsavel.Game.WorldEvent;
    using Belsavel.QuestActions;
    using System;

    [Serializable]
    public class AppShowEventBuildingQuestAction : IQuestAction
    {
        private const int INDEX_OF_ID = 1;

        /// <summary>
        /// Finds the first reward with the given item id and compares current progress with the
        /// threshold at the same index, so Rewards and Thresholds must line up. An inactive event
        /// or an unknown id gives false.
        /// </summary>
        private bool IsRewardUnlocked(int itemId)
        {
            IAppWorldEventManager appWorldEventManager = AppWorldEventManagerFactory.GetAppWorldEventManager();
            if (!appWorldEventManager.IsActive)
            {
                return false;
            }
            for (int i = 0; i < appWorldEventManager.Rewards.Length; i++)
            {
                if (appWorldEventManager.Rewards[i].ItemId == itemId)
                {
                    return appWorldEventManager.CurrentProgress >= appWorldEventManager.Thresholds[i];
                }
            }
            return false;
        }

        public bool Perform(string[] commandComponents)
        {
            if (commandComponents.Length > 1)
            {
                int itemId = Convert.ToInt32(commandComponents[1]);
                GameActionHighlightItemInMarket action = null;
                if (this.IsRewardUnlocked(itemId))
                {
                    action = new GameActionHighlightItemInMarket(itemId, true, Core.Direction.CENTER, true, true);
                    action.Execute();
                }
                else
                {
                    // A locked or unknown reward falls back to another registered quest command,
                    // and Perform still reports success in either case.
                    QuestActionManager.Instance.PerformAction("openWorldEventViewController");
                }
                return true;
            }
            return false;
        }

        public string GetCommand()
        {
            return "showEventBuildingId";
        }

        public QuestActionPriority GetPriority()
        {
            return QuestActionPriority.GameSpecific;
        }
    }
}
