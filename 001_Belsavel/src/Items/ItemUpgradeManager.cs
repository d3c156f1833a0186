/*
 * Works out item upgrade chains from each cell-board item's RequirementItemId: an item that
 * requires another item is treated as that item's next level. ConstructMap builds a forward map
 * (item to its next level) and a backward map (item to its predecessor and that predecessor's
 * level). It rebuilds both maps whenever ItemFactory reports a new item list. The query methods
 * walk these maps and return NullCellBoardItem.Instance or 0 when there is no match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Items
{

public class ItemUpgradeManager : IDisposable
{
    static ItemUpgradeManager _instance = null;

    /// <summary>
    /// Key is a required item id; value is the first item found that requires it, i.e. its next
    /// level.
    /// </summary>
    Dictionary<int, ICellBoardItem> _upgradeMap;
    /// <summary>
    /// Key is an upgraded item id; value holds its immediate predecessor (in baseItem) and that
    /// predecessor's level.
    /// </summary>
    Dictionary<int, ItemUpgradeInfo> _itemToBaseMap;

    bool _initialized = false;

    ItemUpgradeManager() {
        Init();
    }

    public static ItemUpgradeManager Instance
    {
        get {
            if (_instance == null) {
                _instance = new ItemUpgradeManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Unsubscribes and clears the flag so that a later Init subscribes and rebuilds again; the
    /// maps are left as they are.
    /// </summary>
    public void Dispose()
    { 
        ItemFactory.ItemListUpdated -= HandleItemListUpdated;
        _initialized = false;
    }

    /// <summary>
    /// Guarded by _initialized so that repeated calls don't add the handler twice.
    /// </summary>
    public void Init()
    {    
        if (!_initialized)
        {
            ItemFactory.ItemListUpdated += HandleItemListUpdated;
            ConstructMap();
            _initialized = true;
        }
    }

    private void HandleItemListUpdated()
    {
        ConstructMap();
    }

    void Clear()
    {
        if (_upgradeMap != null)
        {
            _upgradeMap.Clear();
            _upgradeMap = null;
        }

        if (_itemToBaseMap != null)
        {
            _itemToBaseMap.Clear();
            _itemToBaseMap = null;
        }
    }

    void ConstructMap()
    {
        Clear();
        _upgradeMap = new Dictionary<int, ICellBoardItem>();
        _itemToBaseMap = new Dictionary<int, ItemUpgradeInfo>();

        // Start from base items (items not requiring any upgrade item)
        List<ICellBoardItem> baseItems = new List<ICellBoardItem>();

        // Construct the upgrade map
        List<ICellBoardItem> items = ItemFactory.GetItems<ICellBoardItem>();
        foreach (ICellBoardItem item in items)
        {
            int requiredItemId = item.RequirementItemId;
            if (requiredItemId > 0)
            {
                // When several items require the same id, only the first one in ItemFactory order
                // becomes its next level.
                if (!_upgradeMap.ContainsKey(requiredItemId))
                {
                    _upgradeMap.Add(requiredItemId, item);
                }
            }
            else
            {
                // Items with a RequirementItemId of 0 or less start chains.
                baseItems.Add(item);
            }
        }

        // Using upgrade map, fill in _itemToBaseMap
        foreach (ICellBoardItem currentItem in baseItems)
        {
            int currentLevel = 1;
            int currentItemId = currentItem.ItemId;
            ICellBoardItem baseItem = currentItem;
            ICellBoardItem nextItem = _upgradeMap.GetValueOrDefault(currentItemId);
            // Example: A is a base item, B requires A and C requires B; the walk from A adds B ->
            // {A, 1} and then C -> {B, 2}. Items whose chain never reaches a base item get no
            // entry.
            while (nextItem != null && nextItem.IsValid())
            {
                int nextItemId = nextItem.ItemId;
                ItemUpgradeInfo info = new ItemUpgradeInfo
                {        
                    baseItem = baseItem,
                    level = currentLevel
                };
                _itemToBaseMap.Add(nextItemId, info);
                currentLevel++;
                baseItem = nextItem;
                currentItemId = nextItemId;
                nextItem = _upgradeMap.GetValueOrDefault(currentItemId);
            }
        }
    }

    int PreviousLevelItemLevel(int itemId)
    {
        ItemUpgradeInfo upgradeInfo = _itemToBaseMap.GetValueOrDefault(itemId);
        if (upgradeInfo != null)
        {
            return upgradeInfo.level;
        }
        return 0;
    }

    public ICellBoardItem NextLevelItem(int itemId)
    {
        if (!_upgradeMap.ContainsKey(itemId))
        {
            return NullCellBoardItem.Instance;
        }

        return _upgradeMap[itemId];
    }

    /// <summary>
    /// Returns the immediate predecessor, not the first item of the chain; BaseItem walks all the
    /// way down.
    /// </summary>
    public ICellBoardItem PreviousLevelItem(int itemId)
    {
        if (!_itemToBaseMap.ContainsKey(itemId))
        {
            return NullCellBoardItem.Instance;
        }
            
        return _itemToBaseMap[itemId].baseItem;
    }

    public int NextLevelItemId(int itemId)
    {
        ICellBoardItem nextItem = NextLevelItem(itemId);
        if (nextItem.IsValid())   
        {
            return nextItem.ItemId;
        }
        return 0;
    }

    public int PreviousLevelItemId(int itemId)
    {
        ICellBoardItem previousItem = PreviousLevelItem(itemId);
        if (previousItem.IsValid())
        {
            return previousItem.ItemId;
        }
        return 0;
    }

    /// <summary>
    /// Follows predecessor links until an item has none; an id with no entry yields
    /// ItemFactory.LoadById for that id. In the example chain, BaseItem(C) goes from C to B to A.
    /// </summary>
    public ICellBoardItem BaseItem(int itemId)
    {
        ItemUpgradeInfo info = _itemToBaseMap.GetValueOrDefault(itemId);

        // base case is itemId, fill in as default
        ICellBoardItem baseItem = ItemFactory.LoadById<ICellBoardItem>(itemId);

        while (info != null)
        {
            baseItem = info.baseItem;
            Dictionary<int, ItemUpgradeInfo> itemToBaseMap = _itemToBaseMap;
            int key = baseItem.ItemId;
            info = itemToBaseMap.GetValueOrDefault(key);
        }

        return baseItem;
    }

    public bool IsBaseItem(int itemId)
    {
        return BaseItemId(itemId) == itemId;
    }

    public int BaseItemId(int itemId)
    {
        ICellBoardItem baseItem = BaseItem(itemId);
        if (baseItem.IsValid())
        {
            return baseItem.ItemId;
        }
        return 0;
    }

    /// <summary>
    /// Predecessor's level plus one, so base items and unknown ids are level 1; in the example, C
    /// is 2 + 1 = 3.
    /// </summary>
    public int ItemLevel(int itemId)
    {
        return PreviousLevelItemLevel(itemId) + 1;
    }

    /// <summary>
    /// Follows next-level links while the next item is valid; an id with no next level returns
    /// itself.
    /// </summary>
    public int TopLevelItemId(int itemId)
    {
        ICellBoardItem nextItem = NextLevelItem(itemId);
        while (nextItem.IsValid())
        {
            itemId = nextItem.ItemId;
            nextItem = NextLevelItem(itemId);
        }
        return itemId;
    }

    /// <summary>
    /// Levels counted at the top of the chain; for A, B or C in the example it is 3.
    /// </summary>
    public int TotalUpgradeLevels(int itemId)
    {
        int topItemId = TopLevelItemId(itemId);
        return ItemLevel(topItemId);
    }

    public class ItemUpgradeInfo
    {
        public ICellBoardItem baseItem;
        public int level;
    }
}
}
