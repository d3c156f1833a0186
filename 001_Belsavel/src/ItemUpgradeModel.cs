/*
 * Represents the next-level upgrade of an item. The constructor looks up the next-level item and
 * builds a ConstructablePartList from its parts plus a coin part for its cost. Most properties
 * read through to that item or that list. BuyAllParts pays Favor to fill every missing part and
 * then notifies subscribers. UseAllParts uses up the parts from storage and the wallet.
 */
using 
    System;
using Belsavel.Core.ChangeEvents;
using Belsavel.Items;
using Belsavel.Events;
using Belsavel.Currency;
using UnityEngine;

public class ItemUpgradeModel 
{
    public delegate void UpgradeModelCallback(ItemUpgradeModel sender);

    private int _cellId;
    
    /// <summary>
    /// Starting from a no-op lambda lets BuyAllParts invoke the delegate directly, even when nobody
    /// has subscribed.
    /// </summary>
    private UpgradeModelCallback _upgradeModelCallback = ((sender) =>{});
    public event UpgradeModelCallback UpgradeModelChanged
    {
        add
        {
            _upgradeModelCallback += value;
        }
        remove
        {
            _upgradeModelCallback -= value;
        }
    }

    private ConstructablePartList _partsForUpgrade;
    
    public ICellBoardItem UpgradedItem
    {
        get;
        private set;
    }
    
    public ConstructablePartList PartsForUpgrade
    {
        get
        {
            return _partsForUpgrade;
        }
        private set
        {
            _partsForUpgrade = value;
        }
    }

    public bool HasUpgrade
    {
        get
        {
            // IsValid is false only when the next-level lookup returned the NullCellBoardItem, so
            // an item with no further level has no upgrade.
            return UpgradedItem.IsValid();
        }
    }

    public bool IsUpgradeUnlocked
    {
        get
        {
            // Both the parts and the target item must be unlocked. With no upgrade the part list
            // is empty, so only the item's own flag decides.
            return PartsForUpgrade.AllPartsUnlocked && UpgradedItem.IsUnlocked;
        }
    }

    public int UpgradeUnlockLevel
    {
        get
        {
            return UpgradedItem.MinLevel;
        }
    }

    public bool NeedsParts
    {
        get
        {
            return PartsForUpgrade.NeedsParts;
        }
    }
    
    public int BuyAllCost
    {
        get 
        { 
            return PartsForUpgrade.BuyAllCost;
        }
    }

    public int BuyAllPartsCurrencyMissing
    {
        get 
        { 
            // Compares the Favor balance against BuyAllCost, which is worked out again from
            // current storage on each read.
            return LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyMissing(BuyAllCost, CurrencyType.Favor);
        }
    }

    public ItemUpgradeModel(int itemId)
    {
        UpgradedItem = ItemUpgradeManager.Instance.NextLevelItem(itemId);

        PartsForUpgrade = new ConstructablePartList();
        // Without a valid upgrade the list stays empty, so NeedsParts is false and BuyAllCost is
        // 0.
        if(HasUpgrade)
        {
            PartsForUpgrade.AppendParts(UpgradedItem.Parts);
            // AppendCurrencyPart adds nothing when Cost is 0 or less, so free upgrades carry no
            // coin part.
            PartsForUpgrade.AppendCurrencyPart(CurrencyType.Coins, UpgradedItem.Cost);
        }
    }

    public bool BuyAllParts()
    {
        // The cost is read before GrantAll because granting fills the missing quantities, after
        // which BuyAllCost would no longer reflect what was bought.
        int cost = BuyAllCost;
        if (!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(cost, CurrencyType.Favor))
        { 
            return false;
        }
        
        int targetItemId = UpgradedItem.ItemId;
        // Built before GrantAll because each part's PurchaseItemList is derived from what is still
        // missing. Once the parts are granted, the message would list nothing.
        var buyAllItemsChangeEvent = PartsForUpgrade.CreateBuyAllItemsChangeEventMessage(BuyAllItemsChangeEventSource.UPGRADE, targetItemId);
        
        Singleton<ChangeEventController>.Instance.AddChangeEvent(buyAllItemsChangeEvent);
        PartsForUpgrade.GrantAll();
        LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(cost, CurrencyType.Favor);
        
        // Subscribers are told only after the parts are granted and the Favor is spent, so they
        // see the new state.
        _upgradeModelCallback(this);
        
        return true;
    }

    public bool UseAllParts()
    {
        // All coin items (eg. Celebrity Toilet) use 'buy cost` 
        // to track how many coins were spent on a given item
        if(UpgradedItem != null)
        {
            foreach(ConstructablePart part in PartsForUpgrade)
            {
                CurrencyType type = CellBoardItemManager.Instance.GetCurrencyType(part.PartId);
                if(type == CurrencyType.Coins)
                {
                    // Quest progress counts the coin part's full QuantityNeeded. It is broadcast
                    // before spending, whether or not the spend below succeeds.
                    EventManager.Broadcast(new SpendCoinsOnItemQuestEvent(part.QuantityNeeded, UpgradedItem.ItemId));
                }
            }
        }
        
        // Parts are spent in list order, and spending stops at the first part that fails. Parts
        // spent before that one are not given back.
        return PartsForUpgrade.SpendAll();
    }
}
