/*
 * Adds helpers on ICurrencyReward that pick its only amount, convert its amounts one for one into
 * CurrencyReward objects, and tell real rewards from NullCurrencyReward by exact type.
 */
using System.Collections.Generic;

using Belsavel.Core;
using Belsavel.Rewards;

namespace Belsavel.Currency
{
    public static class ICurrencyRewardExtensions
    {
        public static ICurrencyAmount GetSingularCurrencyAmount(this ICurrencyReward reward)
        {
            // Works like the cost version: anything other than exactly one entry yields
            // NullCurrencyAmount.
            if (reward.CurrencyAmounts.Length != 1)
            {
                return NullCurrencyAmount.Instance;
            }
            return reward.CurrencyAmounts.GetFirst();
        }
        
        public static List<CurrencyReward> ConvertToCurrencyRewards(this ICurrencyReward reward)
        {
            var result = new List<CurrencyReward>();
            for (int i = 0; i < reward.CurrencyAmounts.Length; i ++)
            {
                // Keeps the original order; an empty reward gives an empty list.
                result.Add(new CurrencyReward(reward.CurrencyAmounts[i]));
            }
            
            return result;
        }
        
        public static bool IsValid(this ICurrencyReward reward)
        {
            return reward.GetType() != typeof(NullCurrencyReward);
        }
    }
}
