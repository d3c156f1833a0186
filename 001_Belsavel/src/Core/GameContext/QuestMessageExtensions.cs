/*
 * Wraps a quest's reward currency group in a GameCurrencyReward, or returns null when the quest
 * has none.
 */
using Belsavel.Currency;


namespace Belsavel.Core.GameContext
{
    public static class QuestMessageExtensions
    {
        public static ICurrencyReward GetCurrencyReward(this QuestMessage message)
        {
            if (message.rewardCurrencyGroup == null)
            {
                return null;
            }
                        
            return new GameCurrencyReward(message.rewardCurrencyGroup);
        }
    }
}
