using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.MeshMerge;
using Belsavel.Items;
using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// One item placed, or being placed, on the board. The cell's transform sits on the low corner
    /// of its footprint: slot (x, y) of the board is the world square from (x, 0, y) to
    /// (x + 1, 0, y + 1). The cell itself never turns; its rotation is held by the pivot, the
    /// CellItem child that shows the item's art at the middle of the footprint. The board manager
    /// makes cells and hands each its message, its listener and its data source.
    /// </summary>
    public class Cell : MonoBehaviour, IEditableGridItem, IEditableItem, IGridObject
    {
        public const string kCellLayerName = "Cells";

        /// <summary>
        /// Layers whose objects keep their layer when the cell's layer changes.
        /// </summary>
        public static HashSet<int> gameObjectLayerChangeExcludeSet = new HashSet<int>();

        /// <summary>
        /// Raised for every cell whose building has been finished.
        /// </summary>
        public static event Action<Cell> CellBuildingFinalized = delegate {};

        /// <summary>
        /// Raised each time the item's art has loaded.
        /// </summary>
        public event Action<Cell> CellItemLoaded = delegate {};

        /// <summary>
        /// Raised after every refresh of the item: art, behaviours, collider and layer.
        /// </summary>
        public event Action<Cell> CellItemRefreshed = delegate {};

        public CellItem item;
        public Transform pivot;

        protected ICellMessage _cellInfo;

        private ICellListener _listener;
        private ICellDataSource _dataSource;
        private MeshMergeControllerBase _meshMergeController;
        private Quaternion _rotation = Quaternion.identity;
        private string[] _attachedBehaviours = new string[0];
        private bool _itemRemoved;

        #region Lookup
        public static Cell GetCellWithCellId(ulong cellId)
        {
            return CellRegistry.Instance.GetCellById(cellId);
        }

        public static Cell GetCellWithItemId(int itemId)
        {
            foreach (Cell cell in CellRegistry.Instance.Cells)
            {
                if (cell.ItemId == itemId)
                {
                    return cell;
                }
            }
            return null;
        }

        /// <summary>
        /// The first cell holding the item or any of its upgrades.
        /// </summary>
        public static Cell GetCellWithBaseItemId(int baseItemId)
        {
            foreach (Cell cell in CellRegistry.Instance.Cells)
            {
                if (cell.ItemId == baseItemId || ItemUpgradeManager.Instance.BaseItemId(cell.ItemId) == baseItemId)
                {
                    return cell;
                }
            }
            return null;
        }

        /// <summary>
        /// A subcategory of zero or less matches any subcategory of the category.
        /// </summary>
        public static Cell GetCellWithCategory(int category, int subcategory)
        {
            foreach (Cell cell in GetCellsWithCategory(category))
            {
                if (subcategory <= 0 || cell.ItemInfo.SubCategory == subcategory)
                {
                    return cell;
                }
            }
            return null;
        }

        public static Cell[] GetCellsWithCategory(int category)
        {
            var cells = new List<Cell>();
            foreach (Cell cell in CellRegistry.Instance.Cells)
            {
                if (cell.ItemInfo.Category == category)
                {
                    cells.Add(cell);
                }
            }
            return cells.ToArray();
        }
        #endregion

        #region Setup
        protected virtual void Awake()
        {
            if (item == null)
            {
                item = GetComponentInChildren<CellItem>(true);
            }
            if (pivot == null && item != null)
            {
                pivot = item.transform;
            }
            _meshMergeController = GetComponent<MeshMergeControllerBase>();
        }

        /// <summary>
        /// Places the cell where its message says and loads its item. The listener is told of the
        /// player's changes; the data source answers placement questions.
        /// </summary>
        public void Setup(ICellMessage cellInfo, ICellListener listener, ICellDataSource dataSource)
        {
            _cellInfo = cellInfo;
            _listener = listener;
            _dataSource = dataSource;

            if (item != null)
            {
                item.SetupWithCell(this);
            }
            RefreshCellLayer();
            RefreshCellItem();
        }

        public ICellMessage CellInfo
        {
            get { return _cellInfo; }
        }

        public ulong CellId
        {
            get { return _cellInfo.BaseCell.cellId; }
        }

        public int ItemId
        {
            get { return _cellInfo.BaseCell.itemId; }
        }

        public ICellBoardItem ItemInfo
        {
            get { return ItemFactory.LoadById<ICellBoardItem>(ItemId); }
        }
        #endregion

        #region Placement
        public Vector3 Position
        {
            get { return transform.position; }
        }

        public Quaternion Rotation
        {
            get { return _rotation; }
        }

        public Vector3 PivotWorldPosition
        {
            get { return pivot != null ? pivot.position : transform.position; }
        }

        public IntVector2 GridPosition
        {
            get { return IntVector2.Of(Mathf.RoundToInt(transform.position.x), Mathf.RoundToInt(transform.position.z)); }
        }

        /// <summary>
        /// The yaw in whole degrees, from 0 to 359.
        /// </summary>
        public int GridRotation
        {
            get { return CellBoardExtensions.ClientToServerRotation(_rotation); }
        }

        /// <summary>
        /// The footprint as the cell is turned: a 2 by 3 item turned 90 or 270 degrees takes 3 by 2.
        /// </summary>
        public IntVector2 Size
        {
            get
            {
                IntVector2 size = ItemInfo.Size;
                return GridRotation % 180 == 0 ? size : IntVector2.Of(size.y, size.x);
            }
        }

        public bool ContainsPoint(Vector3 point)
        {
            IntVector2 position = GridPosition;
            IntVector2 size = Size;
            return point.x >= position.x && point.x < position.x + size.x &&
                   point.z >= position.y && point.z < position.y + size.y;
        }

        /// <summary>
        /// The slots' corners where the board model holds the cell, which may differ from where it
        /// is shown while the player moves it.
        /// </summary>
        public Vector3[] GetPositionsOccupiedByModel()
        {
            return _dataSource.GetPositionsOccupiedByCellModel(this);
        }

        public Cell[] GetAdjacentCells()
        {
            return _dataSource.GetCellsAdjacentToCell(this);
        }

        /// <summary>
        /// Turns the pivot and sets it in the middle of the turned footprint. Only turns in steps
        /// of 90 degrees keep the footprint on whole slots.
        /// </summary>
        public void SetRotation(Quaternion rotation)
        {
            _rotation = rotation;
            if (pivot != null)
            {
                IntVector2 size = Size;
                pivot.localPosition = new Vector3(size.x / 2f, pivot.localPosition.y, size.y / 2f);
                pivot.localRotation = rotation;
            }
        }

        /// <summary>
        /// Puts the cell back where its message places it.
        /// </summary>
        public virtual void ResetPosition()
        {
            transform.position = _cellInfo.BaseCell.GetPosition();
            SetRotation(_cellInfo.BaseCell.GetRotation());
            SetupCollider();
        }
        #endregion

        #region Item
        /// <summary>
        /// Brings the cell's behaviours in line with the item, reloads the item's art, and sets the
        /// collider and layer again. Behaviours are attached only to cells the board holds, since
        /// they read the cell's message from the board; they come first, so they hear the art load.
        /// </summary>
        public virtual void RefreshCellItem(bool resetPosition = true)
        {
            if (resetPosition)
            {
                ResetPosition();
            }

            gameObject.name = string.Format("Cell {0} item {1}", CellId, ItemId);

            AttachBehaviours(IsAlreadyPurchasedCell() ? ItemBehaviours() : new string[0]);
            if (item != null)
            {
                item.LoadItem(CellItemPrefabName(ItemId));
            }
            SetupCollider();
            RefreshCellLayer();

            CellItemRefreshed(this);
        }

        private string[] ItemBehaviours()
        {
            string[] itemBehaviours = ItemInfo.Behaviours;
            string[] filteredBehaviours = FilteredItemBehaviours(itemBehaviours);
            return filteredBehaviours ?? itemBehaviours;
        }

        /// <summary>
        /// Behaviours of an earlier refresh that the list no longer names are removed.
        /// </summary>
        private void AttachBehaviours(string[] behaviours)
        {
            var wanted = new HashSet<string>(behaviours);
            foreach (string attached in _attachedBehaviours)
            {
                Type type = attached != null ? Type.GetType(attached) : null;
                if (!wanted.Contains(attached) && type != null)
                {
                    gameObject.RemoveComponent(type);
                }
            }
            gameObject.GetOrAddComponentsFromStringArray(behaviours);
            _attachedBehaviours = behaviours;
        }

        /// <summary>
        /// The item's behaviours as the cell should have them now. Null leaves them as the item
        /// lists them.
        /// </summary>
        protected virtual string[] FilteredItemBehaviours(string[] prefilterBehaviours)
        {
            return prefilterBehaviours;
        }

        /// <summary>
        /// Called by the cell's item once its art has loaded.
        /// </summary>
        public void HandleCellItemLoaded()
        {
            OnCellItemLoaded();
            CellItemLoaded(this);
        }

        protected virtual void OnCellItemLoaded()
        {
            RefreshCellLayer();
        }

        /// <summary>
        /// Puts the cell and its art on the layer of the item, objects on excluded layers aside.
        /// </summary>
        protected void RefreshCellLayer()
        {
            gameObject.SetLayerRecursively(CellItemLayer(), gameObjectLayerChangeExcludeSet);
        }

        public virtual string CellItemLayer()
        {
            return kCellLayerName;
        }

        public virtual string CellItemPrefabName(int itemId)
        {
            if (IsInBuildState)
            {
                return DefaultBuildingStatePrefabName(itemId);
            }
            string prefabName = ItemFactory.LoadById<ICellBoardItem>(itemId).PrefabName;
            return string.IsNullOrEmpty(prefabName) ? DefaultItemPrefabName(itemId) : prefabName;
        }

        /// <summary>
        /// For example, item 42 gives "item_42".
        /// </summary>
        public string DefaultItemPrefabName(int itemId)
        {
            return "item_" + itemId;
        }

        /// <summary>
        /// The art shown while the item is built; the item's own unless a game names another.
        /// </summary>
        public virtual string DefaultBuildingStatePrefabName(int itemId)
        {
            return DefaultItemPrefabName(itemId);
        }

        /// <summary>
        /// A box over the footprint, as high as the item's collider height.
        /// </summary>
        protected virtual void SetupCollider()
        {
            BoxCollider boxCollider = gameObject.GetOrAddComponent<BoxCollider>();
            IntVector2 size = Size;
            float height = item != null ? item.colliderHeight : 1f;
            boxCollider.size = new Vector3(size.x, height, size.y);
            boxCollider.center = new Vector3(size.x / 2f, height / 2f, size.y / 2f);
        }

        public float GetItemColliderHeight()
        {
            return gameObject.GetOrAddComponent<BoxCollider>().size.y;
        }

        /// <summary>
        /// Keeps the collider standing on the ground.
        /// </summary>
        public void SetItemColliderHeight(float height)
        {
            BoxCollider boxCollider = gameObject.GetOrAddComponent<BoxCollider>();
            boxCollider.size = new Vector3(boxCollider.size.x, height, boxCollider.size.z);
            boxCollider.center = new Vector3(boxCollider.center.x, height / 2f, boxCollider.center.z);
        }

        /// <summary>
        /// The cell's collider takes the place and size of the given one, as its art defines it.
        /// </summary>
        public void SetItemBoundingVolume(BoxCollider boundingVolume)
        {
            BoxCollider boxCollider = gameObject.GetOrAddComponent<BoxCollider>();
            boxCollider.center = transform.InverseTransformPoint(boundingVolume.transform.TransformPoint(boundingVolume.center));
            boxCollider.size = boundingVolume.size;
        }

        public MeshMergeControllerBase MeshMergeController
        {
            get { return _meshMergeController; }
        }
        #endregion

        #region Building
        public virtual int BuildMaturity
        {
            get { return ItemInfo.BuildMaturity; }
        }

        public virtual bool IsInBuildState
        {
            get { return BuildMaturity > 0 && _cellInfo.BaseCell.IsBeingBuilt(); }
        }

        public bool IsBeingBuilt()
        {
            return _cellInfo.BaseCell.IsBeingBuilt();
        }

        public bool IsUnderConstruction()
        {
            return _cellInfo.BaseCell.IsUnderConstruction();
        }

        /// <summary>
        /// The building is done BuildMaturity seconds from now.
        /// </summary>
        public virtual void SetupStartTime()
        {
            _cellInfo.BaseCell.startTime = TimeUtils.Now + BuildMaturity;
        }

        /// <summary>
        /// Shows the finished item and tells everyone the building is done.
        /// </summary>
        public void FinalizeBuilding()
        {
            RefreshCellItem(false);
            CellBuildingFinalized(this);
        }

        public bool CanUpgrade(ICellBoardItemUpgradeDataSource dataSource)
        {
            return IsPlacedInWorld() && dataSource.CanUpgrade(this);
        }

        /// <summary>
        /// The delegate hears of the upgrade before the cell takes the new item and after it has.
        /// The new item starts its building time. The listener is told the cell moved where it
        /// stands, since the new item may take another footprint.
        /// </summary>
        public bool Upgrade(ICellBoardItemUpgradeDataSource dataSource, ICellBoardItemUpgradeDelegate upgradeDelegate)
        {
            if (!CanUpgrade(dataSource))
            {
                return false;
            }

            int upgradedItemId = dataSource.UpgradedItemId(this);
            upgradeDelegate.CellItemWillUpgrade(this);

            var cellTransform = new TransformData(_cellInfo.BaseCell.GetPosition(), _cellInfo.BaseCell.GetRotation());
            _listener.CellWillMoveToPosition(this, cellTransform, cellTransform);
            _cellInfo.BaseCell.itemId = upgradedItemId;
            SetupStartTime();
            RefreshCellItem();
            _listener.CellDidMoveToPosition(this, cellTransform, cellTransform);

            upgradeDelegate.CellItemUpgraded(this);
            return true;
        }
        #endregion

        #region Board
        public bool IsAlreadyPurchasedCell()
        {
            return _dataSource != null && _dataSource.IsAlreadyPurchasedCell(this);
        }

        public bool IsPlacedInWorld()
        {
            return IsAlreadyPurchasedCell();
        }

        public bool IsItemPlacementValid()
        {
            return _dataSource != null && _dataSource.IsCellPlacementValid(this);
        }

        public bool IsItemRemoved()
        {
            return _itemRemoved;
        }

        public Transform ObjectTransform
        {
            get { return transform; }
        }

        public bool AddItem()
        {
            return _listener != null && _listener.AddCell(this);
        }

        /// <summary>
        /// Takes the cell off the board, if it is on it, and destroys it.
        /// </summary>
        public void RemoveItem()
        {
            _itemRemoved = true;
            if (IsPlacedInWorld())
            {
                _listener.RemoveCell(this);
            }
            DestroyCell();
        }

        public void DestroyCell()
        {
            Destroy(gameObject);
        }

        /// <summary>
        /// Keeps a valid new spot on the board, snapped to the slots as the model holds it; an
        /// invalid one sends the cell back. Cells not on the board have nothing to keep.
        /// </summary>
        public bool CommitPosition()
        {
            if (gameObject == null || _itemRemoved)
            {
                return false;
            }
            if (!IsPlacedInWorld())
            {
                return true;
            }
            if (!IsItemPlacementValid())
            {
                ResetPosition();
                return true;
            }

            Vector3 modelPosition = _dataSource.GetCellPositionInModelSpace(this);
            transform.position = new Vector3(modelPosition.x, transform.position.y, modelPosition.z);

            var fromTransform = new TransformData(_cellInfo.BaseCell.GetPosition(), _cellInfo.BaseCell.GetRotation());
            var toTransform = new TransformData(modelPosition, _rotation);
            if (fromTransform.position == toTransform.position && fromTransform.rotation == toTransform.rotation)
            {
                return true;
            }

            _listener.CellWillMoveToPosition(this, fromTransform, toTransform);
            _listener.CellDidMoveToPosition(this, fromTransform, toTransform);
            return true;
        }

        public bool CanStoreEditableItem()
        {
            return CanStoreCell();
        }

        public virtual bool StoreEditableItem()
        {
            if (!CanStoreEditableItem())
            {
                return false;
            }
            return StoreCell();
        }

        public virtual bool CanStoreCell()
        {
            return IsPlacedInWorld() && GameContextModel<BoardMessage, SharedBoard>.Instance.CanStoreCell(CellId);
        }

        public bool StoreCell()
        {
            return _listener.StoreCell(this);
        }

        public bool CanRotateEditableItem()
        {
            return CanRotateCell();
        }

        public virtual bool CanRotateCell()
        {
            return true;
        }

        /// <summary>
        /// A quarter turn clockwise; while the cell is edited its RotatableCell plays the turn.
        /// </summary>
        public void RotateEditableItem()
        {
            if (!CanRotateEditableItem())
            {
                return;
            }

            Quaternion target = _rotation * Quaternion.Euler(0f, 90f, 0f);
            RotatableCell rotatable = GetComponent<RotatableCell>();
            if (rotatable != null)
            {
                rotatable.Rotate(target);
            }
            else
            {
                FinishRotation(target);
            }
        }

        /// <summary>
        /// Takes the new rotation and tells whoever listens that the cell has turned.
        /// </summary>
        public void FinishRotation(Quaternion rotation)
        {
            SetRotation(rotation);
            SetupCollider();
            CellEventManager.CellRotated(this, rotation);
            SendMessage("OnObjectRotated", SendMessageOptions.DontRequireReceiver);
        }

        public bool CanSellEditableItem()
        {
            return CanSellCell();
        }

        public void SellEditableItem()
        {
            SellCell();
        }

        public virtual bool CanSellCell()
        {
            return IsPlacedInWorld() && !ItemInfo.IsNonSellable;
        }

        public bool SellCell()
        {
            if (!CanSellCell())
            {
                return false;
            }
            return _listener.SellCell(this);
        }

        /// <summary>
        /// A cell not on the board whose item is kept in storage may be sold from there.
        /// </summary>
        public bool CanSellItemFromStorage()
        {
            return !IsPlacedInWorld() && !ItemInfo.IsNonSellable && BoardStorageManager.Instance.HasItem(ItemId);
        }

        public void SellItemFromStorage()
        {
            if (CanSellItemFromStorage())
            {
                _listener.SellCellFromStorage(this);
            }
        }
        #endregion
    }
}
