/*
 * Wraps a CellBoardItemMessage as a read-only item. Most properties pass message fields straight
 * through, while a few derive values. Size converts the width and height through
 * ServerToClientVector. Bit flags are read from one flags field. Income and legacy cost pass
 * through static hooks, and the unlock state comes from a static criterion. Purchasing has two
 * currency paths: a currency group when the message carries a valid one, and otherwise a legacy
 * path that picks favor or cash from FavorCost.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.CellBoard;
using Belsavel.Currency;
using AppConstants = Belsavel.Core.AppConstants;

namespace Belsavel.Items {
  public class CellBoardItem : ILevelRangeInfo, IItemIdInfo, ICellBoardItem {
    private CellBoardItemMessage _message;

    public CellBoardItem(CellBoardItemMessage message) {
      _message = message;
    }

    public int ItemId {
      get { return _message.itemId; }
    }

    public int MinLevel {
      get { return _message.minLevel; }
    }

    /// <summary>
    /// There is no upper level bound; an item stays available at every level from MinLevel upward.
    /// </summary>
    public int MaxLevel {
      get { return int.MaxValue; }
    }

    public string NamePlural {
      get { return _message.namePlural; }
    }

    public int Category {
      get { return _message.category; }
    }

    public int SubCategory {
      get { return _message.subCategory; }
    }

    public int Width {
      get { return _message.width; }
    }

    public int Height {
      get { return _message.height; }
    }

    public IntVector2 Size {
      get {
        // The server width and depth go in as the x and z components, are converted, and are then
        // rounded back to whole tiles.
        Vector3 clientVector = new Vector3(Width, 0, Height).ServerToClientVector();
        int clientWidth = Mathf.RoundToInt(clientVector.x);
        int clientHeight = Mathf.RoundToInt(clientVector.z);
        return IntVector2.Of(clientWidth, clientHeight);
      }
    }

    public int TileCount {
      get {
        IntVector2 size = this.Size;
        // The tile count is the footprint area. A client size of (2,3) covers 6 tiles.
        return size.x * size.y;
      }
    }

    public string PrefabName {
      get { return _message.prefabName; }
    }

    public string[] Behaviours {
      // Callers get an empty array rather than null when the message has no behaviours. Parts and
      // Entities follow the same pattern below.
      get { return (_message.behaviours != null ? _message.behaviours : new string[0]); }
    }

    public int Maturity {
      get { return _message.maturity; }
    }

    public int Income {
      get {
        // The raw message income is passed through the registered income hooks, so the returned
        // value can differ from _message.income.
        int modifiedIncome = CellBoardItemHooks.incomeHooks.Apply(this, _message.income);
        return modifiedIncome;
      }
    }

    public bool IsUnlocked {
      get {
        return CellBoardItemCriteria.isUnlockedCriteria.IsCriterionMet(this);
      }
    }

    public bool IsOnSale {
      // A presale cost of 0 means there is no sale. For example, presale 80 with cost 100 is on
      // sale, while presale 100 with cost 100 is not.
      get { return (PresaleCost != 0) && (PresaleCost != Cost); }
    }

    public bool IsOnBoardItem {
      get { return false; }
    }

    public bool IsLootCash {
      get { return RewardItem.rewardType == RewardItemMessage.ItemRewardType.LOOT_CASH; }
    }

    public bool IsLootExp {
      get { return RewardItem.rewardType == RewardItemMessage.ItemRewardType.LOOT_EXP; }
    }

    public bool IsLootFavor {
      get { return RewardItem.rewardType == RewardItemMessage.ItemRewardType.LOOT_FAVOR; }
    }

    public bool IsCashItem {
      get { return this.LegacyCurrencyType == CurrencyType.CURRENCY_TYPE_CASH; }
    }

    public bool IsExpired {
      get {
        // A LimitedEndTime of 0 means the item never expires. Otherwise the item expires once that
        // time is earlier than TimeUtils.Now.
        return (this.LimitedEndTime != 0) && (this.LimitedEndTime < TimeUtils.Now);
      }
    }

    public bool IsEarlyUnlocked {
      get {
        bool earlyUnlockNeeded = this.NeedsEarlyUnlock;
        // Items without the early-unlock flag count as unlocked, so the item lookup and user check
        // below only run for flagged items.
        if (!earlyUnlockNeeded) {
          //No early unlock needed
          return true;
        }

        var item = ItemFactory.LoadById<IItem>(this.ItemId);

        return
          UserInfo.Instance.HasUnlockedItem(item.ItemKey);
      }
    }

    public bool IsLoot {
      // Each flag property tests one fixed mask against the same _message.flags value.
      get { return BitManipulationUtils.GetBitValueForFlag(_message.flags, 4); }
    }

    public bool IsStorable {
      get { return BitManipulationUtils.GetBitValueForFlag(_message.flags, 8); }
    }

    public bool IsNonSellable {
      get { return BitManipulationUtils.GetBitValueForFlag(_message.flags, 8388608); }
    }

    public bool IsNonMovable {
      get { return BitManipulationUtils.GetBitValueForFlag(_message.flags, 16777216); }
    }

    public bool NeedsEarlyUnlock {
      get { return BitManipulationUtils.GetBitValueForFlag(_message.flags, 67108864); }
    }

    public string Thumbnail {
      get { return _message.thumbnail; }
    }

    public string InteractiveThumbnail {
      get { return _message.thumbnail; }
    }

    public int SellingPrice {
      get { return _message.sellingPrice; }
    }

    public int Cost {
      get { return _message.cost; }
    }

    public int CashCost {
      get {
        var costCurrencyGroup = this.CurrencyCost;
        // A valid currency group takes priority, and its cash amount is cast to int. Without one,
        // the legacy cost only counts when the legacy type is cash, so a favor-priced item reports
        // 0 cash.
        if (costCurrencyGroup.IsValid()) {
          var cashCurrencyId = AppConstants.SharedConstants.Instance.CashCurrencyId;
          return (int) costCurrencyGroup.GetCurrencyAmount(cashCurrencyId).Amount;
        }
        else if (this.LegacyCurrencyType == CurrencyType.CURRENCY_TYPE_CASH) {
          return LegacyCurrencyCost;
        }
        return 0;
      }
    }

    public int FavorCost {
      get { return _message.favorCost; }
    }

    public int PresaleCost {
      get { return _message.presaleCost; }
    }

    public CurrencyType LegacyCurrencyType {
      get {
        // Any positive favor cost makes the item favor-priced; otherwise, including when favor
        // cost is 0, it is cash-priced.
        if (this.FavorCost > 0) {
          return CurrencyType.CURRENCY_TYPE_FAVOR;
        }

        return CurrencyType.CURRENCY_TYPE_CASH;
      }
    }

    public int LegacyCurrencyCost {
      get {
        int costToUse = 0;
        if (this.FavorCost > 0) {
          costToUse = this.FavorCost;
        } else {
          costToUse = Cost;
        }
        // The base cost is chosen the same way as LegacyCurrencyType: a favor cost of 5 sends 5 to
        // the hook, and a favor cost of 0 sends Cost. The hook can then change the value.
        int modifiedCost = CellBoardItemHooks.legacyCurrencyCostHook.GetValue(this, costToUse);
        return modifiedCost;
      }
    }

    public ICurrencyCost CurrencyCost {
      get {
        if (_message.costCurrencyGroup == null) {
          // A null group maps to the shared NullCurrencyCost instance, while a present group is
          // wrapped in a new GameCurrencyCost on each access.
          return NullCurrencyCost.Instance;
        } else {
          return new GameCurrencyCost(this._message.costCurrencyGroup);
        }
      }
    }

    public int RequirementItemId {
      get { return _message.requirementItemId; }
    }

    public int Group {
      get { return _message.group; }
    }

    public int Subgroup {
      get { return _message.subgroup; }
    }

    public int BuildMaturity {
      get { return _message.buildMaturity; }
    }

    public int MaxAllowed {
      get { return _message.maxAllowed; }
    }

    public int BuildFertilizeCost {
      get { return _message.buildFertilizeCost; }
    }

    public int StorageType {
      get { return _message.storageType; }
    }

    public int StorageCapacity {
      get { return _message.storage == null ? 0 : _message.storage.capacity; }
    }

    public bool IsStorage {
      get { return _message.storage != null; }
    }

    public long LimitedEndTime {
      get { return _message.releaseEndTime; }
    }

    public bool IsLimitedTimeItem {
      get { return _message.isLimitedTimeItem; }
    }

    public ItemPartMessage[] Parts {
      get { return _message.parts != null ? _message.parts : new ItemPartMessage[0]; }
    }

    public EntityMessage[] Entities {
      get { return _message.entities != null ? _message.entities : new EntityMessage[0]; }
    }

    public RewardItemMessage RewardItem {
      get { return _message.rewardItem; }
    }

    public bool HasEntity(int entityId) {
      // Entities is read on every iteration, so an item without entities simply has an empty array
      // and returns false.
      for (int i = 0; i < this.Entities.Length; i++) {
        if (this.Entities[i].entityId == entityId) {
          return true;
        }
      }

      return false;
    }

    public bool CanPurchase() {
      var currencyCost = this.CurrencyCost;
      // The affordability check uses the same path choice as CashCost: the currency-group manager
      // when the group is valid, otherwise the legacy manager with the legacy cost and type.
      if (currencyCost.IsValid()) {
        return CurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAffordAll(currencyCost);
      }
      return LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(this.LegacyCurrencyCost, this.LegacyCurrencyType);
    }

    public void Purchase() {
      var currencyCost = this.CurrencyCost;
      if (currencyCost.IsValid()) {
        CurrencyManagerFactory.GetCurrencyManager().SpendAllCurrency(currencyCost);
      }
      LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(this.LegacyCurrencyCost, this.LegacyCurrencyType);
    }
  }
}
