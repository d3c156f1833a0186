/*
 * Fills the crafting tooltip from a config. The item name is always set. A locked craft shows only
 * the amount needed to unlock. An unlocked one shows the craft time, the storage count and one row
 * per required part. Each row is built from five parallel serialized lists that share an index,
 * and rows beyond the number of parts are hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Crafting;
using Belsavel.CellBoard;
using Belsavel.Items;
using Belsavel.Game.Items;

namespace Belsavel.Game
{
    public class CraftingTooltipViewConfig
    {
        public bool isLocked = false;
        public List<CraftPartMessage> itemsNeeded;
        public string itemName;
        public int amountNeededToUnlock;
        public int amountInStorage;
        public int timeToCraft;
        public CraftingTooltipViewController controller;
    }

    public class CraftingTooltipView : MonoBehaviour, IConfigurable<CraftingTooltipViewConfig>
    {
        /// Constants adjust tooltip using hardcoded values subject to change from design
        public Vector2 Offset = new Vector2(-20.0f, 20.0f);

        [SerializeField]
        List<Image> _ingredientImages;

        [SerializeField]
        List<FontController> _ingredientAmountsText, _ingredientReadyTexts;

        [SerializeField]
        List<GameObject> _ingredientReadyViews, _ingredientViews;

        [SerializeField]
        GameObject _activeView, _lockedView;

        [SerializeField]
        FontController _itemName, _timeText, _lockedText, _storageCountText;

        public void Configure(CraftingTooltipViewConfig config)
        {
            _itemName.text = config.itemName;
            if (config.isLocked)
            {
                _activeView.SetActive(false);
                _lockedView.SetActive(true);
                // Shows the unlock amount with a leading plus, e.g. 5 becomes "+5".
                _lockedText.text = "+" + config.amountNeededToUnlock;
            }
            else
            {
                _activeView.SetActive(true);
                _lockedView.SetActive(false);

                _timeText.text = TimeUtils.FormatShortTimeString(config.timeToCraft);
                _storageCountText.text = string.Format(AppSharedStrings.ItemsInStorage, config.amountInStorage);

                // The row count comes from _ingredientViews, so the other four lists must be at
                // least as long; parts beyond the last row are not shown.
                for (int i = 0; i < _ingredientViews.Count; i++)
                {
                    var ingredientView = _ingredientViews[i];
                    var ingredientImage = _ingredientImages[i];
                    var ingredientTextMaxed = _ingredientAmountsText[i];
                    var ingredientTextMin = _ingredientReadyTexts[i];
                    var ingredientCheckmark = _ingredientReadyViews[i];

                    if (i < config.itemsNeeded.Count)
                    {
                        ingredientView.SetActive(true);

                        var currentPart = config.itemsNeeded[i];

                        IAppItem ingredientItem = ItemFactory.LoadById<IAppItem>(currentPart.itemId);

                        int numInStorage = BoardStorageManager.Instance.GetNumberInStorage(currentPart.itemId);
                        // "n0" gives whole numbers with the current culture's group separators,
                        // e.g. 1234 in storage of 50 needed becomes "1,234/50" in an English
                        // culture.
                        string countText = numInStorage.ToString("n0") + "/" + currentPart.quantity.ToString("n0");

                        ingredientTextMaxed.text = countText;
                        ingredientTextMin.text = countText;

                        // When storage covers the quantity, the ready text and checkmark show.
                        // Otherwise only the other text does, e.g. 3 in storage of 5 needed shows
                        // "3/5" with no checkmark.
                        var hideText = numInStorage >= currentPart.quantity;

                        ingredientTextMaxed.gameObject.SetActive(!hideText);
                        ingredientTextMin.gameObject.SetActive(hideText);
                        ingredientCheckmark.gameObject.SetActive(hideText);

                        ingredientImage.AsyncLoadSprite(ingredientItem.CellBoardItem.Thumbnail);
                    }
                    else
                    {
                        ingredientView.SetActive(false);
                    }
                }
            }
        }
    }
}
