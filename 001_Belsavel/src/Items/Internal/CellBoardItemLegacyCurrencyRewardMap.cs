/*
 * Builds two lookups between legacy currency types and the item ids whose reward gives that
 * currency, in both directions, from a list of items. Only LOOT_CASH rewards are registered, so
 * cash is the only type that maps to an item. Lookups for anything unregistered return 0 or
 * CURRENCY_TYPE_INVALID.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Currency;
using Belsavel.Core;

namespace Belsavel.Items.Internal {
  public class CellBoardItemLegacyCurrencyRewardMap {
    private Dictionary<CurrencyType, int> _currencyTypeToItemIdMap = new Dictionary<CurrencyType, int>();
    private Dictionary<int, CurrencyType> _itemIdToCurrencyTypeMap = new Dictionary<int, CurrencyType>();

    public CellBoardItemLegacyCurrencyRewardMap(List<ICellBoardItem> items) {
      this.ConstructCurrencyItemMap(items);
    }

    private void ConstructCurrencyItemMap(List<ICellBoardItem> items) {
      // A null list leaves both maps empty. Items without a reward are skipped.
      if (items != null) {
        for (int i = 0; i < items.Count; i++) {
          var rewardItem = items[i].RewardItem;
          if (rewardItem != null) {
            switch (rewardItem.rewardType) {
              case RewardItemMessage.ItemRewardType.LOOT_CASH: {
                  this.RegisterCurrency(CurrencyType.CURRENCY_TYPE_CASH, items[i].ItemId);
                  break;
                }
              default:
                break;
            }
          }
        }
      }
    }

    private void RegisterCurrency(CurrencyType currencyType, int itemId) {
      // The first registration wins: if two items reward loot cash, the one earlier in the list
      // keeps the cash mapping and the later one is ignored in both maps.
      if (this._currencyTypeToItemIdMap.ContainsKey(currencyType)) {
        return;
      }

      if (this._itemIdToCurrencyTypeMap.ContainsKey(itemId)) {
        return;
      }

      // Both maps are written together, so each mapping is always present in both directions.
      this._currencyTypeToItemIdMap[currencyType] = itemId;
      this._itemIdToCurrencyTypeMap[itemId] = currencyType;
    }

    public int GetCurrencyItemId(CurrencyType currencyType) {
      int itemId = this._currencyTypeToItemIdMap.GetValueOrDefault(currencyType, 0);
      return itemId;
    }

    public CurrencyType GetCurrencyType(int itemId) {
      CurrencyType currencyType = this._itemIdToCurrencyTypeMap.GetValueOrDefault(itemId, CurrencyType.CURRENCY_TYPE_INVALID);
      return currencyType;
    }
  }
}
