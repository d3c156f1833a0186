/*
 * Gives lazy, single-instance access to item queries and to a map between legacy currency types
 * and reward item ids. The map starts empty and is rebuilt from the full ICellBoardItem list every
 * time ItemFactory raises ItemListUpdated. Init and Dispose add and remove that subscription,
 * guarded by a flag. The query methods ignore the map and filter ItemFactory's list afresh on each
 * call.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.Items.Internal;
using Belsavel.LorreNo;

namespace Belsavel.Items {
  //Main access into the items of the game.
  public class CellBoardItemManager : System.IDisposable {
    private static CellBoardItemManager _instance = null;
    private bool _initialized = false;
    /// <summary>
    /// Built from null, the map is empty until the first item-list update, so lookups return 0 or
    /// CURRENCY_TYPE_INVALID before then.
    /// </summary>
    CellBoardItemLegacyCurrencyRewardMap _itemToCurrencyLegacyMap = new CellBoardItemLegacyCurrencyRewardMap(null);

    private CellBoardItemManager() {
      this.Init();
    }

    public static CellBoardItemManager Instance {
      get {
        if (_instance == null) {
          _instance = new CellBoardItemManager();
        }
        return _instance;
      }
    }

    public void Dispose() {
      ItemFactory.ItemListUpdated -= this.HandleItemListUpdated;
      // Clearing the flag lets a later Init subscribe again. Instance keeps returning this same
      // object.
      this._initialized = false;
    }

    public void Init() {
      // The flag stops a second Init from adding a duplicate handler.
      if (!this._initialized) {
        ItemFactory.ItemListUpdated += this.HandleItemListUpdated;
        this._initialized = true;
      }
    }

    private void HandleItemListUpdated() {
      List<ICellBoardItem> itemList = ItemFactory.GetItems<ICellBoardItem>();
      this._itemToCurrencyLegacyMap = new CellBoardItemLegacyCurrencyRewardMap(itemList);
    }

    public int GetCurrencyItemId(CurrencyType currencyType) {
      return this._itemToCurrencyLegacyMap.GetCurrencyItemId(currencyType);
    }

    public CurrencyType GetCurrencyType(int itemId) {
      return this._itemToCurrencyLegacyMap.GetCurrencyType(itemId);
    }

    //Returns all of the items that have an entity.
    public List<ICellBoardItem> GetCellBoardItemsWithEntity(int entityId) {
      return ItemFactory.GetItems<ICellBoardItem>().Where(item => item.HasEntity(entityId));
    }

    public List<ICellBoardItem> GetItemsForCategory(int[] categories) {
      // A set keeps each membership test cheap, and duplicate categories in the array have no
      // effect.
      HashSet<int> categorySet = new HashSet<int>(categories);
      return ItemFactory.GetItems<ICellBoardItem>().Where(item => categorySet.Contains(item.Category));
    }

    public List<ICellBoardItem> GetItemsForCategory(int category, int subcategory = 0) {
      // A subcategory of 0 acts as "any". For example, category 3 with subcategory 0 returns every
      // item in category 3, while subcategory 2 narrows the result to items with SubCategory 2.
      return ItemFactory.GetItems<ICellBoardItem>().Where(item => item.Category == category && (subcategory == 0 || item.SubCategory == subcategory));
    }

    public List<ICellBoardItem> GetItemsUnlockedAtLevel(int level) {
      // Only items whose MinLevel equals the level exactly are returned, not everything available
      // up to that level.
      return ItemFactory.GetItems<ICellBoardItem>().Where(item => item.MinLevel == level);
    }
  }
}
