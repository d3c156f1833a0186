/*
 * A Unity component on a storage cell that forwards storage queries and actions to a StorageModel
 * built for the cell's item and storage type. Awake resolves the Cell and runs Setup, which
 * creates the model and registers it for game-context and storage-change notifications. Setup also
 * hooks the static StorageModel.OnStorageUpdated event and the cell's item-loaded event, adds an
 * NPC pantry waypoint, and then calls the HandleSetup hook. OnDestroy undoes those subscriptions.
 * Subclasses override LoadStorageModel, HandleSetup, OnCTATap and CanBeUpgraded, and the tappable
 * call-to-action component is created only on first use.
 */
using Belsavel.Core;
using Belsavel.CellBoard.NPCs;
using UnityEngine;
using Belsavel.Core.GameContext;
using Belsavel.Items;

namespace Belsavel.CellBoard
{
[RequireComponent(typeof(Cell))]
[ShouldAttachWhileBuilding(false)]
public class StorageCellBehaviour : MonoBehaviour, ICTATap {
	/// <summary>
	/// Disposing this unsubscribes the model from the events that RegisterStorage hooked; OnDestroy
	/// does so.
	/// </summary>
	private System.IDisposable _storageModelUnsubscriber;
    protected StorageModel _storageModel;

    public Cell Cell { get; private set; }

    private NPCWaypoint _pantryWaypoint;

    private CTATappableBehaviour CTA {
        get {
            // Added on first use only; HandleCellItemLoaded and OnDestroy test the _cta field
            // rather than this property, so they never create the component themselves.
            if (_cta == null) {
                _cta = gameObject.GetOrAddComponent<CTATappableBehaviour>();
            }
            return _cta;
        }
    }
    private CTATappableBehaviour _cta;

    public void ShowCTA(string ctaStateName, ICTATap del)
    {
        CTA.ShowTappableCTAForState(ctaStateName, del);
    }

    public void HideCTA() {
        CTA.HideCTA();
    }

    private void HandleCellItemLoaded(Cell sender) {
        if (_cta != null) {
            CTA.RefreshContainer();
        }
    }

    public virtual void OnCTATap() {
    }

    protected virtual bool CanBeUpgraded() {
        // True only when an upgrade exists and no parts are still needed.
        return HasUpgrade && !NeedsParts;
    }

    protected bool StorageFull() {
    	// Compares the model's summed item quantity with GetCapacity; while the cell is being
    	// built or under construction, capacity is 0, so this reads as full.
    	return CurrentStorageCount >= GetCapacity();
    }

    public bool IsDiscardingEnabled {
        get {
            return _storageModel.IsDiscardingEnabled;
        }
    }

    public ConstructablePartList PartsForUpgrade {
        get {
            return _storageModel.PartsForUpgrade;
        }
    }

    public int BuyAllCost {
        get {
            return _storageModel.BuyAllCost;
        }
    }

    public bool NeedsParts {
        get {
            return _storageModel.NeedsParts;
        }
    }

    public bool HasUpgrade {
        get {
            return _storageModel.HasUpgrade;
        }
    }

    public int UpgradeCapacity {
        get {
            return _storageModel.UpgradeCapacity;
        }
    }

    public int CurrentStorageCount {
        get {
            return _storageModel.CurrentStorageCount;
        }
    }

    public int CurrentTotalItemCount {
        get {
            return _storageModel.CurrentTotalItemCount;
        }
    }

    void Awake() {
        Cell = gameObject.GetRequiredComponent<Cell>();
        Setup();
    }

    protected virtual void OnDestroy() {
        // Reverses Setup; because OnStorageUpdated is static, it must be unhooked or the event
        // would keep calling into this destroyed component.
        StorageModel.OnStorageUpdated -= OnStorageUpdated;
        _storageModelUnsubscriber.Dispose();
        Cell.CellItemLoaded -= HandleCellItemLoaded;
        if (_cta != null) {
            GameObject.Destroy(_cta);
        }
    }

    public void Setup() {
        // Order matters: LoadStorageModel reads StorageType and Cell.item, and RegisterStorage
        // runs the model's hooks once before subscribing, so HandleSetup at the end sees an
        // initialised model.
        _storageModel = LoadStorageModel();
        _storageModelUnsubscriber = _storageModel.RegisterStorage();
        // Static event, so every storage cell re-runs HandleSetup whenever any model raises it.
        StorageModel.OnStorageUpdated += OnStorageUpdated;

        Cell.CellItemLoaded += HandleCellItemLoaded;

        SetupWaypoint();

        HandleSetup();
    }

    private void SetupWaypoint() {
        _pantryWaypoint = NPCWaypoint.MakeWaypoint(NPCWaypointType.Pantry, "PantryWaypoint", transform);
        // Puts the waypoint one unit behind the cell along the cell's local forward axis.
        _pantryWaypoint.transform.localPosition = Vector3.forward * -1;
        _pantryWaypoint.transform.localRotation = Quaternion.Euler(Vector3.up);
    }

    void OnStorageUpdated() {
        HandleSetup();
    }

    protected virtual void HandleSetup() {
    }

    int BaseCapacity {
        get {
            return ItemInfo.StorageCapacity;
        }
    }

    public int StorageType {
        // The storage type is the item's subcategory, read from item data rather than from
        // BoardStorageTypeMap.
        get {
            return ItemInfo.SubCategory;
        }
    }

    ICellBoardItem ItemInfo {
        get {
            // Returns null when the cell has no item; a non-storage item also disables this
            // component and returns null.
            if (Cell.item == null) {
                return null;
            }
            ICellBoardItem info = Cell.item.ItemInfo;
            if (!info.IsStorage) {
                enabled = false;
                return null;
            }
            return info;
        }
    }

    protected virtual StorageModel LoadStorageModel()
    {
        return new StorageModel(StorageType, Cell.CellId, Cell.item.ItemId);
    }

    public int GetCapacity()
    {
        // Cells being built or under construction hold nothing; a built cell whose item capacity
        // is not positive, such as 0, falls back to kMaxStorageCapacity.
        if(!Cell.IsBeingBuilt() && !Cell.IsUnderConstruction())
        {
            int capacity = BaseCapacity;
            if(capacity > 0)
            {
                return capacity;
            }

            return BoardStorageManager.kMaxStorageCapacity;
        }

        return 0;
    }

    public bool DiscardItem(int itemId, int amount) {
        return _storageModel.DiscardItem(itemId, amount);
    }

    public bool BuyAllParts() {
        return _storageModel.BuyAllParts();
    }

    public int BuyAllPartsCurrencyMissing {
        get {
            return _storageModel.BuyAllPartsCurrencyMissing;
        }
    }

    public bool UpgradeStorage() {
        return _storageModel.UpgradeStorage();
    }

    public int GetNumberInStorage(int itemId) {
        return _storageModel.GetNumberInStorage(itemId);
    }

    public int GetItemIdFromIndex(int index){
        return _storageModel.GetItemIdFromIndex(index);
    }

    public string GetItemThumbnail(int itemId) {
        return _storageModel.GetItemThumbnail(itemId);
    }

    public string GetItemName(int itemId) {
        return _storageModel.GetItemName(itemId);
    }

    public string GetMoreItemThumbnail(int itemId) {
        return _storageModel.GetMoreItemThumbnail(itemId);
    }

    public string GetMoreItemName(int itemId) {
        return _storageModel.GetMoreItemName(itemId);
    }

    public int GetMoreItemId(int itemId) {
        return _storageModel.GetMoreItemId(itemId);
    }
}

}
