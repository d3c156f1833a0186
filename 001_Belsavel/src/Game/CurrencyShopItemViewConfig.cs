/*
 * Data passed to a currency shop item view: list position, amounts, name, preformatted cost, image
 * path and controller.
 */
using UnityEngine;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class CurrencyShopItemViewConfig
    {
        public int index;
        public int amount;
        public int bonusAmount;
        public string packageName;
        public string cost;
        public string imagePath;

        public CurrencyShopItemViewController controller;
    }
}
