/*
 * Handles the "highLightItemInMarket" command by highlighting the item whose id is the second
 * component, without checking any event or quest state.
 */
namespace Belsavel.Game
{
    using Belsavel.QuestActions;
    using System;

    [Serializable]
    public class HighLightItemInMarketAction : IQuestAction
    {
        private const int INDEX_OF_ITEM_ID = 1;

        public bool Perform(string[] commandComponents)
        {
            if (commandComponents.Length > 1)
            {
                // A non-numeric id makes Convert.ToInt32 throw instead of returning false; only a
                // missing id returns false.
                int itemID = Convert.ToInt32(commandComponents[1]);
                new GameActionHighlightItemInMarket(itemID, true, Core.Direction.CENTER, true, false).Execute();
                return true;
            }
            return false;
        }

        public string GetCommand()
        {
            return "highLightItemInMarket";
        }

        public QuestActionPriority GetPriority()
        {
            return QuestActionPriority.GameSpecific;
        }
    }
}
