/*
 * Chooses a shop item's image: its own Image when set, otherwise a numbered gem or coin image from
 * its 1-based list position. For example, index 0 for a gem item gives iap_gem_1.png.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Items;
using Belsavel.Currency;
using Belsavel.CurrencyShop;

namespace Belsavel.Game
{
    public static class AppCurrencyShopUtil
    {
        public static string GetCurrencyImagePath(ICurrencyShopItem item, int index)
        {
            if (!string.IsNullOrEmpty(item.Image))
            {
                return item.Image;
            }

            if (item.RewardType == CurrencyType.GEMS)
            {
                return string.Format("iap_gem_{0}.png", (index + 1).ToString());
            }
            
            return string.Format("iap_coin_{0}.png", (index + 1).ToString());
        }
    }
}
