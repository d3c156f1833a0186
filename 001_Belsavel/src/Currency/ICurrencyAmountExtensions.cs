/*
 * Adds helpers on ICurrencyAmount that check validity, look up the currency's display name and
 * thumbnail through the currency manager, and format amounts for display.
 */
using System.Collections.Generic;

namespace Belsavel.Currency
{
    public static class ICurrencyAmountExtensions
    {
        public static bool IsValid(this ICurrencyAmount amount)
        {
            // Compares the exact runtime type, so only NullCurrencyAmount counts as invalid.
            return amount.GetType() != typeof(NullCurrencyAmount);
        }
        
        public static string GetCurrencyThumbnail(this ICurrencyAmount amount)
        {
            ICurrency currency = CurrencyManagerFactory.GetCurrencyManager().GetCurrency(amount.CurrencyId);

            return currency.Thumbnail;
        }
        
        public static string GetCurrencyName(this ICurrencyAmount amount)
        {
            ICurrency currency = CurrencyManagerFactory.GetCurrencyManager().GetCurrency(amount.CurrencyId);

            return currency.Name;
        }
        
        public static string GetFormattedAmountString(this ICurrencyAmount amount, string format = "n0")
        {
            // Zero and negative amounts show the shared no-cost text instead of a number.
            if (amount.Amount <= 0)
            {
                return Belsavel.Core.SharedStrings.NoCost;
            }
            
            // With the default n0 format, 1500 prints as 1,500 in cultures that group digits with
            // commas.
            return amount.Amount.ToString(format);
        }
        
        /// <summary>
        /// An instance ToString always wins over an extension method of the same name, so this runs
        /// only when called as ICurrencyAmountExtensions.ToString(list). It outputs Name:Amount
        /// pairs joined by commas, with no spaces.
        /// </summary>
        public static string ToString(this IList<ICurrencyAmount> amountList)
        {
            var amountStrings = new List<string>();
            for (int i = 0; i < amountList.Count; i++)
            {
                var amount = amountList[i];
                amountStrings.Add(amount.GetCurrencyName() + ":" + amount.Amount);
            }

            return string.Join(",", amountStrings.ToArray());
        }
    }
}
