/*
 * Tracks the player's stored board items and the storage cells placed on the board, and answers
 * capacity and count questions by storage type. HandleAwake picks a pluggable data source, either
 * from the boardStorageDataSourceType field or the base class. That source holds the stored item
 * dictionary and the registered storage cells, and every query and every store or unstore call
 * goes through it. Board events keep the cell registry in step: the initial cell batch clears and
 * rebuilds it, and later placements and removals add or drop single cells. Stores and unstores
 * raise the static OnStorageChanged event and broadcast UpdateHaveItemEvent so listeners can
 * refresh.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Belsavel.Items;
using Belsavel.Currency;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Events;

namespace Belsavel.CellBoard
{

/**
 * Generic storage class for cell board items.
 */
public class BoardStorageManager : BoardFeature
{
    /// <summary>
    /// Static, so subscribers such as StorageModel instances hear every store and unstore without
    /// holding a reference to the manager.
    /// </summary>
    public static S8Event OnStorageChanged = new S8Event();

    public SharedBoard Model { get { return Core.GameContextModel<BoardMessage, SharedBoard>.Instance; } }
    
    private static BoardStorageManager _instance = null;
    //Where to find the singleton object.
    const string      kSingletonName = "BoardStorageManager";

    /// <summary>
    /// Used as the capacity of a built storage cell whose item reports no positive capacity, and as
    /// the base UpgradeCapacity in StorageModel.
    /// </summary>
    public const int kMaxStorageCapacity = 1000000;

    /**
     * Override this to modify how the board storage manager works. To set it, attach
     * your class to your object and set the "boardStorageDataSourceType" script field to it.
     */
    [TypeReferences.ClassExtends(typeof(BoardStorageDataSource), IncludeBase = true)]
    public TypeReferences.ClassTypeReference boardStorageDataSourceType;
    /// <summary>
    /// Created in HandleAwake, and every storage query below delegates to it, so Awake must have
    /// run before any of them is called.
    /// </summary>
    private BoardStorageDataSource _storageDataSource;

    public static BoardStorageManager Instance
    {
        get
        {
            // Lazy lookup: first an existing component anywhere in the scene, then a new child
            // named kSingletonName under a "Singletons" object, which is created if absent.
            if (_instance == null) {
                //look for an initial instance.
                _instance = GameObject.FindObjectOfType<BoardStorageManager>();
                if (_instance == null) {
                    //look for the singleton gameObject
                    GameObject targetObject = GameObject.Find("Singletons");
                    
                    //doesn't exist, create it
                    if (targetObject == null) {
                        targetObject = new GameObject("Singletons");
                    }

                    GameObject singletonObject = targetObject.transform.AddChild(kSingletonName);
                    _instance = singletonObject.AddComponent<BoardStorageManager>();
                }
            }
            return _instance;
        }
    }

    protected override void HandleAwake() {
        // Activator.CreateInstance needs a public parameterless constructor on the chosen type;
        // the ClassExtends attribute limits the choice to BoardStorageDataSource or its
        // subclasses.
        if (boardStorageDataSourceType != null && boardStorageDataSourceType.Type != null) {
            _storageDataSource = (BoardStorageDataSource)Activator.CreateInstance(boardStorageDataSourceType.Type);
        } else {
            _storageDataSource = new BoardStorageDataSource();
        }

        // The same three handlers are removed in HandleOnDestroy, so the two lists must stay
        // matched when one is changed.
        BoardManager.OnCellAddedToBoard += CellPlacedOnBoard;
        BoardManager.OnCellRemovedFromBoard += CellRemovedFromBoard;
        BoardManager.OnInitialCellsAddedToBoard += HandleOnInitialCellsAddedToBoard;
    }

    protected override void HandleOnDestroy() {
        BoardManager.OnCellAddedToBoard -= CellPlacedOnBoard;
        BoardManager.OnCellRemovedFromBoard -= CellRemovedFromBoard;
        BoardManager.OnInitialCellsAddedToBoard -= HandleOnInitialCellsAddedToBoard;
    }

    protected override void ReloadData() {

    }

    protected void HandleOnInitialCellsAddedToBoard(List<Cell> cells) {
        // Clears first so a reloaded board keeps no cells from the previous layout, then registers
        // each cell as if it had just been placed.
        _storageDataSource.Clear();
        foreach (Cell cell in cells) {
            CellPlacedOnBoard(cell);            
        }
    }

    public void CellPlacedOnBoard(Cell cell)
    {
        // Only cells whose item is flagged as storage and which carry a StorageCellBehaviour are
        // registered; other cells are ignored.
        ICellBoardItem item = ItemFactory.LoadById<ICellBoardItem>(cell.ItemId);
        if(item.IsStorage) {
            StorageCellBehaviour storageCellBehaviour = cell.GetComponent<StorageCellBehaviour>();
            if(storageCellBehaviour != null)
            {
                _storageDataSource.AddStorageCell(storageCellBehaviour);
            }
        }
    }

    public void CellRemovedFromBoard(Cell cell)
    {
        // Uses the same two filters as CellPlacedOnBoard, so only cells that could have been
        // registered are passed to RemoveStorageCell.
        ICellBoardItem item = ItemFactory.LoadById<ICellBoardItem>(cell.ItemId);
        if(item.IsStorage) {
            StorageCellBehaviour storageCellBehaviour = cell.GetComponent<StorageCellBehaviour>();
            if(storageCellBehaviour != null)
            {
                _storageDataSource.RemoveStorageCell(storageCellBehaviour);
            }
        }
    }

    public StorageCellBehaviour GetDefaultStorageCell() {
        return _storageDataSource.GetFirstStorageCellOnBoard();
    }

    public StorageCellBehaviour GetStorageCellForType(int storageType) {
        return _storageDataSource.GetAnyCellWithStorageType(storageType);
    }

    /**
     * Get the storage type to use for an item.
     */
    public int GetStorageTypeForItem(int itemId) {
        return _storageDataSource.GetStorageTypeForItem(itemId);
    }

	/**
	 * Get the space used by the itemid's storage space type
	 */
    public virtual int GetCurrentSpaceUsedForItem(int itemId)
    {
        // Space is shared by storage type, so this reports usage for every item mapped to the same
        // type, not just itemId; GetCurrentSpaceUsedByItem gives the per-item count.
        int type = GetStorageTypeForItem(itemId);
        return GetCurrentSpaceUsedForType(type);
    }

    /**
     * Get the number of space used in the warehouse by this particular itemId
     */
    public virtual int GetCurrentSpaceUsedByItem(int itemId)
    {
        if(!UserItems.ContainsKey(itemId))
        {
            return 0;
        }

        return UserItems[itemId].count;
    }

    /**
     * Storage types with unlimited capacity report no space used.
     */
    public int GetCurrentSpaceUsedForType(int storageType) {
        // Unlimited types report zero usage, which keeps GetAvailableSpaceForType at the type's
        // full capacity.
        if (_storageDataSource.HasUnlimitedCapacityForStorageType(storageType)) {
            return 0;
        }

        return GetCurrentTotalItemCountForType(storageType);
    }

    /**
     * Gets the number of specific items with a particular storage type.
     */
    public int GetCurrentTotalItemCountForType(int storageType)
    {
        int count = 0;
        // Sums quantities, not entries: with 3 of item 10 and 2 of item 11 both mapped to type 1,
        // the result for type 1 is 5.
        foreach(UserItemMessage item in UserItems.Values)
        {
            if (GetStorageTypeForItem(item.itemId) == storageType) {
                count += item.count;
            }
        }
        return count;
    }

    /**
     * Gets the how much space an itemId has in the warehouse
     */
    public int GetAvailableSpaceForItem(int itemId)
    {
        int type = GetStorageTypeForItem(itemId);
        return GetAvailableSpaceForType(type);
	}

    public int GetCapacityForItem(int itemId)
    {
        int type = GetStorageTypeForItem(itemId);
        return GetCapacityForType(type);
	}

    public int GetCapacityForType(int storageType) {
        return _storageDataSource.GetCapacityForStorageType(storageType);
    }

    int GetAvailableSpaceForType(int storageType)
    {
        int capacity = _storageDataSource.GetCapacityForStorageType(storageType);
        // Clamped at zero so an over-filled type reports no space instead of a negative value;
        // capacity 50 with 60 used gives 0.
        return Mathf.Max(capacity - GetCurrentSpaceUsedForType(storageType), 0);
    }

    public bool HasItem(int itemId)
    {
        return HasItem(itemId, 1);
    }
    
    public bool HasItem(int itemId, int quantity)
    {
        if(!UserItems.ContainsKey(itemId))
        {
            return false;
        }

        // An entry whose count is below quantity counts as not held; the one-argument overload
        // asks for at least one.
        return UserItems[itemId].count >= quantity;
    }

    public bool HasItem(ItemQuantityMessage itemQuantity)
    {
        return HasItem(itemQuantity.itemId, itemQuantity.quantity);
    }

	public virtual bool StoreBoardItem(int itemId, int quantity, bool checkStorageCapacity=true, bool sendEvent=true)
    {
        // The data source gets the first veto, then capacity is checked; passing
        // checkStorageCapacity as false skips only the space check.
        if (!CanStoreBoardItem(itemId, quantity)) {
            return false;
        }

		// Nothing is stored partially: with 8 free and quantity 10 the whole call returns false.
		if(checkStorageCapacity && GetAvailableSpaceForItem(itemId) < quantity)
		{
			return false;
		}

        ICellBoardItem item = ItemFactory.LoadById<ICellBoardItem>(itemId);
        if(!item.IsValid()) {
            return false;
        }

        // Cash, experience and favor loot are turned straight into currency or experience and
        // never enter UserItems, so they return before OnStorageChanged and the broadcast, though
        // they still had to pass the capacity check above.
        if(item.IsLootCash)
        {
            LegacyCurrencyManagerFactory.GetCurrencyManager().AddCurrency(quantity, CurrencyType.Cash);
            return true;
        }

        if(item.IsLootExp)
        {
            GameContextModel<IUserInfoMessage, UserInfo>.Instance.Experience += quantity;
            return true;
        }

        if(item.IsLootFavor)
        {
            LegacyCurrencyManagerFactory.GetCurrencyManager().AddCurrency(quantity, CurrencyType.Favor);
            return true;
        }

        UserItemMessage pair;
        // TryGetValue leaves pair null when the id is absent, so a new entry starts at quantity;
        // otherwise the existing count grows by quantity.
        UserItems.TryGetValue(itemId, out pair);
        if(pair == null)
        {
            pair = new UserItemMessage(itemId, quantity);
            UserItems[itemId] = pair;
        }
        else
        {
            pair.count = pair.count + quantity;
        }

		OnStorageChanged.Invoke();

        // OnStorageChanged fires for every item added to UserItems; sendEvent only controls the
        // UpdateHaveItemEvent broadcast.
        if (sendEvent) {
            EventManager.Broadcast<UpdateHaveItemEvent>(new UpdateHaveItemEvent(itemId));
        }

        return true;
    }

    public bool StoreBoardItem(int itemId)
    {
        return StoreBoardItem(itemId, 1);
    }

    public bool StoreBoardItem(ItemQuantity itemQuantity)
    {
        return StoreBoardItem(itemQuantity.ItemId, itemQuantity.Quantity);
    }

    public bool CanStoreBoardItem(int itemId, int quantity) {
        return _storageDataSource.CanStoreBoardItem(itemId, quantity);
    }

    public bool CanStoreBoardItem(ItemQuantityMessage itemQuantity) {
        return CanStoreBoardItem(itemQuantity.itemId, itemQuantity.quantity);
    }

    public bool UnstoreItem(int itemId, int quantity)
    {
        // Partial removal is refused: asking for 5 of an item held 3 times returns false and
        // changes nothing.
        if(!HasItem(itemId, quantity))
        {
            return false;
        }

        UserItemMessage pair = UserItems[itemId];
        pair.count = pair.count - quantity;
        // Entries that reach zero are dropped, so after an unstore the item no longer appears in
        // UserItems.
        if(pair.count <= 0)
        {
            UserItems.Remove(itemId);
        }

        OnStorageChanged.Invoke();

        EventManager.Broadcast<UpdateHaveItemEvent>(new UpdateHaveItemEvent(itemId));
        return true;
    }

    public bool UnstoreItem(int itemId)
    {
        return UnstoreItem(itemId, 1);
    }

    public bool UnstoreItem(ItemQuantityMessage itemQuantity)
    {
        return UnstoreItem(itemQuantity.itemId, itemQuantity.quantity);
    }

    public int GetNumberInStorage(int itemId)
    {
        // Goes through HasItem with a quantity of one, so an entry with count 0 also reports 0
        // here.
        if(!HasItem(itemId))
        {
            return 0;
        }
            
        UserItemMessage pair = UserItems[itemId];
        return pair.count;
    }

    public Dictionary<int, UserItemMessage> UserItems {
        get {
            // Returns the data source's own dictionary, so edits made through it skip the change
            // events that StoreBoardItem and UnstoreItem fire.
            return _storageDataSource.StoredUserItems;
        }
    }

	public List<int> GetItemsFromStorageType(int storageType) {
		List<int> itemIdList = new List<int>();
		foreach (var pair in UserItems) {
			// Entries with no count left are skipped; the list follows the dictionary's
			// enumeration order.
			if (pair.Value.count > 0 && GetStorageTypeForItem(pair.Value.itemId) == storageType) {
				itemIdList.Add(pair.Value.itemId);
			}
		}
		return itemIdList;
	}
}

}
