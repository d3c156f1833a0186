/*
 * A per-cell storage model that keeps a cell id, an item id and a storage type, and gets item
 * counts from BoardStorageManager.Instance. The base class gives neutral defaults for upgrades,
 * parts, names and thumbnails, which subclasses override. RegisterStorage runs the
 * OnItemListChanged and OnStorageChanged hooks once. It then returns a disposable that keeps both
 * hooks subscribed to game-context updates and to BoardStorageManager.OnStorageChanged until it is
 * disposed. Discarding queues a change event and then removes the items from the manager.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Items;

namespace Belsavel.CellBoard
{
public class StorageModel {
    /// <summary>
    /// Starts with an empty delegate so Invoke works with no subscribers; subclasses raise it
    /// through HandleOnStorageUpdated.
    /// </summary>
    public static event Action OnStorageUpdated = delegate{};

    protected void HandleOnStorageUpdated() {
        OnStorageUpdated.Invoke();
    }

    /// <summary>
    /// Each entry's itemId feeds CurrentStorageCount and GetItemIdFromIndex, and the entry count is
    /// CurrentTotalItemCount.
    /// </summary>
    protected List<StorageSourceItem> _storageItems;
    protected ulong _cellId;
    protected int _itemId;

    private int _storageTypeId;

    public StorageModel(int storageTypeId, ulong cellId, int itemId) {
        SetupModel(storageTypeId, cellId, itemId);
    }

    public class StorageSourceItem {
        public int itemId;
        public int sourceItemId;
    }

    public virtual ConstructablePartList PartsForUpgrade {
        get {
            return new ConstructablePartList();
        }
    }

    public virtual int BuyAllCost {
        get {
            return 0;
        }
    }

    public virtual bool NeedsParts {
        get {
            return false;
        }
    }

    public virtual bool HasUpgrade {
        get {
            return false;
        }
    }

    public virtual int UpgradeCapacity {
        get {
            return BoardStorageManager.kMaxStorageCapacity;
        }
    }

    public virtual bool IsDiscardingEnabled {
        get {
            return true;
        }
    }

    public int StorageTypeId {
        get {
            return _storageTypeId;
        }
    }

    /// <summary>
    /// Sums stored quantities over the listed items: entries for items held 4 and 6 times give 10,
    /// whereas CurrentTotalItemCount gives 2.
    /// </summary>
    public virtual int CurrentStorageCount
    {
        get
        {
            int count = 0;
            foreach(StorageSourceItem sourceItem in _storageItems)
            {
                count += GetNumberInStorage(sourceItem.itemId);
            }
            return count;
        }
    }

    public int StorageCapacity {
        get {
            return BoardStorageManager.Instance.GetCapacityForType(_storageTypeId);
        }
    }

    public int CurrentTotalItemCount
    {
        get
        {
            return _storageItems.Count;
        }
    }

    public int GetNumberInStorage(int itemId)
    {
        return BoardStorageManager.Instance.GetNumberInStorage(itemId);
    }

    public virtual string GetItemThumbnail(int itemId)
    {
        return string.Empty;
    }

    public virtual string GetItemName(int itemId)
    {
        return string.Empty;
    }

    public virtual string GetMoreItemThumbnail(int itemId)
    {
        return string.Empty;
    }

    public virtual string GetMoreItemName(int itemId)
    {
        return string.Empty;
    }

    public virtual int GetMoreItemId(int itemId)
    {
        return 0;
    }

    /// <summary>
    /// No range check is made; index must be below CurrentTotalItemCount.
    /// </summary>
    public int GetItemIdFromIndex(int index){
        return _storageItems[index].itemId;
    }

    protected virtual void OnItemListChanged() { }
    protected virtual void OnStorageChanged() { }

    void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
    {
        // Reacts only when an update touches the "Items" key; other game-context keys are ignored.
        if(updatedKeys.ContainsKey("Items"))
        {
            OnItemListChanged();
        }
    }

    protected virtual void SetupModel(int storageTypeId, ulong cellId, int itemId)
    {
        _cellId = cellId;
        _itemId = itemId;
        _storageTypeId = storageTypeId;
    }
        
	/// <summary>
	/// Subscribes in its constructor and unsubscribes in Dispose, which ties both event hooks to
	/// the lifetime of the returned object.
	/// </summary>
	private class StorageUnsubscriber : IDisposable {
		private StorageModel _model;
		public StorageUnsubscriber(StorageModel model) {
            _model = model;
            GameContextController.OnGameContextUpdated += _model.HandleOnGameContextUpdated;
            BoardStorageManager.OnStorageChanged += _model.OnStorageChanged;
		}
		public void Dispose() {
            GameContextController.OnGameContextUpdated -= _model.HandleOnGameContextUpdated;
		    BoardStorageManager.OnStorageChanged -= _model.OnStorageChanged;
        }
	}

    public System.IDisposable RegisterStorage() {
        // Run once up front so the model reflects the current state before any event arrives.
        OnItemListChanged();
        OnStorageChanged();
        
        return new StorageUnsubscriber(this);
    }

    protected virtual bool CanDiscardItem(int itemId, int amount) {
        return BoardStorageManager.Instance.HasItem(itemId, amount);
    }

    public bool DiscardItem(int itemId, int amount) {
        if (!CanDiscardItem(itemId, amount)) {
            return false;
        }

        // The discard change event is queued before the items are removed locally; both happen
        // only when CanDiscardItem passes, which by default means the full amount is held.
        SendDiscardChangeEvent(itemId, amount);
        BoardStorageManager.Instance.UnstoreItem(itemId, amount);

        return true;
    }

    protected virtual void SendDiscardChangeEvent(int itemId, int amount) {
        DiscardStoredItemChangeEventMessage e = new DiscardStoredItemChangeEventMessage(itemId, amount);
        Singleton<ChangeEventController>.Instance.AddChangeEvent(e);
    }

    public virtual bool BuyAllParts() { 
        return true;
    }

    public virtual int BuyAllPartsCurrencyMissing {
        get {
            return 0;
        }
    }

    public virtual bool UpgradeStorage() { 
        return true;
    }
}

}
