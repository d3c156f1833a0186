using UnityEngine;
using System.Collections.Generic;
using Belsavel.Game.Items;
using Belsavel.Core;
using Belsavel.Actions;
using Belsavel.CellBoard;
using Belsavel.UI;
using Belsavel.GameModes;
using Belsavel.Market;

namespace Belsavel.Game
{
    /// <summary>
    /// Opens the shop on the top-level category that stores the item, then taps the item once the
    /// shop view has shown.
    /// </summary>
    public class GameActionShowItemInEditMode : IGameAction
    {
        private int _itemId;
        private int _itemCategoryIndex;
        
        public GameActionShowItemInEditMode(int itemId)
        {
            // We have to wait for the item we're want to highlight to actually show in the market menu.
            // So we add a [static] listener to the market menu's show, which we should then be able to control the preselect on.
            AddListeners();
            
            _itemId = itemId;
            // Falls back to category 0 when no slot with items has the item's storage type.
            _itemCategoryIndex = GetCategoryIndexForId(itemId);
        }
        
        public void Execute()
        {
            // We want to make sure the menu is showing the category that we would expect, and then
            // we can preselect the item that we're looking for.
            ShopViewController.Instance.Setup(_itemCategoryIndex, 0, -1, false, true);
            ShopViewController.Instance.Present(ViewPresentation.Immediate);
        }
        
        public void Undo()
        {
        }
        
        public void Stop()
        {
        }

        private void AddListeners()
        {
            ShopViewController.OnViewShow += OnViewShowComplete;
        }

        private void RemoveListeners()
        {
            ShopViewController.OnViewShow -= OnViewShowComplete;
        }

        private void OnViewShowComplete()
        {
            // The listener removes itself after one show, so only the next shop show taps the
            // item.
            ShopViewController.Instance.InputDelegate.OnItemTapped(_itemId);
            
            RemoveListeners();
        }

        private int GetCategoryIndexForId(int itemId)
        {
            int storageType = BoardStorageManager.Instance.GetStorageTypeForItem(itemId);
            for (int i = 0; i < CategoryList.Count; ++i)
            {
                AppCategorySlotMessage slot = CategoryList[i];
                // Empty slots are skipped even when the storage type matches.
                if (slot.storageType == storageType && slot.HasItems())
                {
                    return i;
                }
            }

            return 0;
        }

        private List<AppCategorySlotMessage> CategoryList
        {
            get { return GameContextModel<CategorySlotDictionaryMessage, AppCategorySlotList>.Instance.TopLevelCategorySlots; }
        }
    }
}
