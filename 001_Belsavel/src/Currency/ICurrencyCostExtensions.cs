/*
 * Adds query and comparison helpers on ICurrencyCost. Lookups return the shared NullCurrencyAmount
 * instead of null when nothing fits. The singular helpers build on GetSingularCurrencyAmount, so
 * display text is produced only for a cost with exactly one amount. EqualsCost compares
 * per-currency totals built by ToDictionary, so the order and splitting of entries do not matter.
 */
using System;
using System.Collections.Generic;

using Belsavel.Core;

namespace Belsavel.Currency
{
    public static class ICurrencyCostExtensions
    {
        public static ICurrencyAmount GetCurrencyAmount(this ICurrencyCost cost, int currencyId)
        {
            // Returns the first entry with the id; any later entries of the same currency are
            // ignored here.
            for (int i = 0; i < cost.CurrencyAmounts.Length; i++)
            {
                if (cost.CurrencyAmounts[i].CurrencyId == currencyId)
                {
                    return cost.CurrencyAmounts[i];
                }
            }
            return NullCurrencyAmount.Instance;
        }
        
        public static ICurrencyAmount GetSingularCurrencyAmount(this ICurrencyCost cost)
        {
            // Zero amounts and several amounts both count as having no single amount.
            if (cost.CurrencyAmounts.Length != 1)
            {
                return NullCurrencyAmount.Instance;
            }
            return cost.CurrencyAmounts.GetFirst();
        }
        
        public static bool ContainsCurrency(this ICurrencyCost cost, int currencyId)
        {
            // True only when GetCurrencyAmount found an entry, since a miss returns
            // NullCurrencyAmount.
            return cost.GetCurrencyAmount(currencyId).IsValid();
        }
        
        public static bool IsValid(this ICurrencyCost cost)
        {
            // An exact type check, so an empty GameCurrencyCost still counts as valid.
            return cost.GetType() != typeof(NullCurrencyCost);
        }
        
        public static void AddHookToCurrencyAmounts(this ICurrencyCost cost, IHook<ICurrencyAmount, long> hook)
        {
            for (int i = 0; i < cost.CurrencyAmounts.Length; i++)
            {
                // The same hook object is added to every entry's list; a NullCurrencyCost has no
                // entries, so nothing is added to it.
                cost.CurrencyAmounts[i].AmountHookList.AddHook(hook);
            }
        }
        
        public static bool EqualsCost(this ICurrencyCost cost, ICurrencyCost otherCost)
        {
            
            // The flags are compared first, so costs with equal amounts but different RequiresAll
            // values are unequal.
            if (cost.RequiresAll != otherCost.RequiresAll)
            {
                return false;
            }

            var dictionary = ToDictionary(cost);
            var otherDictionary = ToDictionary(otherCost);
            // Equal counts, plus every key of one map found with the same total in the other, mean
            // the key sets match.
            if (dictionary.Count != otherDictionary.Count)
            {
                return false;
            }
            
            foreach (var currencyId in dictionary.Keys)
            {
                if (!otherDictionary.ContainsKey(currencyId))
                {
                    return false;
                }
                
                if (otherDictionary[currencyId] != dictionary[currencyId])
                {
                    return false;
                }
            }
            return true;
        }

        static Dictionary<int, long> ToDictionary(ICurrencyCost cost)
        {
            var result = new Dictionary<int, long>();
            for (int i = 0; i < cost.CurrencyAmounts.Length; i++)
            {
                ICurrencyAmount amount = cost.CurrencyAmounts[i];
                if (!result.ContainsKey(amount.CurrencyId))
                {
                    result[amount.CurrencyId] = 0;
                }
                // Summing lets split entries compare equal to a single entry: {1: 5, 1: 5} and {1:
                // 10} both give {1: 10}.
                result[amount.CurrencyId] += amount.Amount;
            }
            return result;
        }
        
        public static string GetSingularCurrencyThumbnail(this ICurrencyCost cost)
        {
            ICurrencyAmount amount = cost.GetSingularCurrencyAmount();
            // Returns an empty string unless the cost has exactly one amount.
            return amount.IsValid() ? amount.GetCurrencyThumbnail() : string.Empty;
        }
        
        public static string GetSingularCurrencyName(this ICurrencyCost cost)
        {
            ICurrencyAmount amount = cost.GetSingularCurrencyAmount();
            return amount.IsValid() ? amount.GetCurrencyName() : string.Empty;
        }

        public static string GetSingularFormattedAmountString(this ICurrencyCost cost, string format = "n0")
        {
            var amount = cost.GetSingularCurrencyAmount();
            return amount.IsValid() ? amount.GetFormattedAmountString(format) : string.Empty;
        }
    }
}
