using System;
using System.Collections.Generic;
using Belsavel.CellBoard.PositionFinders;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Currency;
using Belsavel.Events;
using Belsavel.GameModes;
using Belsavel.Items;
using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Shows the board model: it makes a cell for every cell message, keeps the grid of the land
    /// in step with the cells, and carries out what the player does with a cell (add, move, store,
    /// sell, remove) on the model, queuing the change event the server needs. The board is laid in
    /// world coordinates: slot (x, y) of the grid is the square from (x, 0, y) to (x + 1, 0, y + 1).
    /// </summary>
    public class BoardManager : BoardFeature, ICellListener, ICellDataSource
    {
        public static event Action<Cell> OnCellAddedToBoard = delegate {};
        public static event Action<Cell> OnCellRemovedFromBoard = delegate {};
        public static event Action<List<Cell>> OnInitialCellsAddedToBoard = delegate {};

        /// <summary>
        /// Raised while the model still holds the cell where it was.
        /// </summary>
        public static event Action<Cell, TransformData, TransformData> OnCellTransformWillChange = delegate {};
        public static event Action<Cell, TransformData, TransformData> OnCellTransformDidChange = delegate {};

        public static event Action OnBoardWillDestroy = delegate {};
        public static event Action OnBoardDestroyed = delegate {};

        /// <summary>
        /// The board of the loaded scene; null while there is none.
        /// </summary>
        public static BoardManager Instance { get; private set; }

        /// <summary>
        /// The object cells are made from unless a game picks another for a cell.
        /// </summary>
        [SerializeField]
        private GameObject _cellWrapperPrefab;

        /// <summary>
        /// Shows the grid's slots; the board has no grid view without it.
        /// </summary>
        [SerializeField]
        private SpriteGridSlotView _gridSlotViewPrefab;

        private Transform _cellContainer;
        private List<Cell> _cells = new List<Cell>();

        public IGrid Grid { get; private set; }

        protected SharedBoard Model
        {
            get { return GameContextModel<BoardMessage, SharedBoard>.Instance; }
        }

        #region Lifecycle
        protected override void HandleAwake()
        {
            Instance = this;
            BoardCellFactory.Instance = new BoardCellFactory(this);

            _cellContainer = transform.AddChild("Cells").transform;

            var grid = new BoardGrid();
            grid.SetParent(transform);
            grid.GridObject.SetLayerByName(BoardGrid.kGridLayerName);
            if (_gridSlotViewPrefab != null)
            {
                SpriteGridSlotView slotView = Instantiate(_gridSlotViewPrefab);
                slotView.transform.SetParent(grid.GridObject.transform, false);
                slotView.gameObject.SetLayerRecursively(BoardGrid.kGridLayerName);
                grid.SlotView = slotView;
            }
            Grid = grid;

            BoardExpansionFeatureModel.OnExpansionAdded += HandleOnExpansionAdded;
        }

        protected override void HandleOnDestroy()
        {
            BoardExpansionFeatureModel.OnExpansionAdded -= HandleOnExpansionAdded;
            if (Instance == this)
            {
                Instance = null;
                BoardCellFactory.Instance = null;
            }
        }

        /// <summary>
        /// Makes the board again from the model: the old cells go, the grid takes the land the
        /// model holds, and every cell message gets its cell.
        /// </summary>
        protected override void ReloadData()
        {
            OnBoardWillDestroy();
            foreach (Cell cell in _cells)
            {
                if (cell != null)
                {
                    Destroy(cell.gameObject);
                }
            }
            _cells.Clear();
            OnBoardDestroyed();

            if (!Model.HasData())
            {
                return;
            }

            Grid.SetupWithBoundingRects(Model.BoundingRect, Model.ValidBoundingRects);
            foreach (object cellObject in Model.Cells)
            {
                Cell cell = InstantiateCell(cellObject as ICellMessage);
                if (cell != null)
                {
                    Grid.ObjectPlacedOnGrid(cell);
                    _cells.Add(cell);
                }
            }
            OnInitialCellsAddedToBoard(new List<Cell>(_cells));
        }

        /// <summary>
        /// Land won by a finished expansion takes cells from now on.
        /// </summary>
        private void HandleOnExpansionAdded(int expansionId)
        {
            Model.ClearBoundingRectCache();
            IExpansionMessage expansion = GameContextModel<ExpansionDictionaryMessage, SharedExpansionList>.Instance.GetExpansionById(expansionId);
            if (expansion != null)
            {
                Grid.ExpandWithBoundingRect(expansion.BaseExpansion.GetIntBoundingRect());
            }
        }
        #endregion

        #region Cell creation
        /// <summary>
        /// A new cell of the item, not yet on the board, set on the spot the item's position finder
        /// recommends, or else on the free slot nearest to where the camera looks.
        /// </summary>
        public void CreateCell(int itemId, int flags, Action<Cell> creationCallback)
        {
            Cell cell = CreateCell(itemId, flags, Vector3.zero, Quaternion.identity);
            if (cell == null)
            {
                return;
            }

            TransformData? point = RecommendedPointForNewCell(cell);
            if (point.HasValue)
            {
                cell.CellInfo.BaseCell.SetPosition(point.Value.position);
                cell.CellInfo.BaseCell.SetRotation(point.Value.rotation);
                cell.ResetPosition();
            }

            creationCallback(cell);
        }

        /// <summary>
        /// A new cell of the item at the position, not yet on the board; null when no cell could
        /// be made from the wrapper prefab. A default rotation counts as no turn.
        /// </summary>
        public Cell CreateCell(int itemId, int flags, Vector3 position, Quaternion rotation)
        {
            ICellMessage cellMessage = CellMessageFactory.MakeCellMessage(flags);
            cellMessage.BaseCell.itemId = itemId;
            cellMessage.BaseCell.SetPosition(position);
            cellMessage.BaseCell.SetRotation(rotation == default(Quaternion) ? Quaternion.identity : rotation);
            return InstantiateCell(cellMessage);
        }

        private TransformData? RecommendedPointForNewCell(Cell cell)
        {
            Type finderType = BoardPositionFinderMap.GetFinderTypeForCell(cell);
            IBoardPositionFinder finder = finderType != null
                ? (IBoardPositionFinder)Activator.CreateInstance(finderType)
                : new NullBoardPositionFinder();

            TransformData? point = finder.GetRecommendedPointForNewItem(cell, this);
            if (!point.HasValue && Camera.main != null)
            {
                point = TransformData.MakeNullable(GetNearestFreePositionFromPoint(GetBoardLookatPosition(Camera.main)));
            }
            return point;
        }

        private Cell InstantiateCell(ICellMessage cellMessage)
        {
            if (cellMessage == null)
            {
                return null;
            }

            GameObject wrapperPrefab = CellWrapperPrefab(cellMessage);
            if (wrapperPrefab == null)
            {
                return null;
            }

            GameObject cellObject = Instantiate(wrapperPrefab);
            cellObject.transform.SetParent(_cellContainer, false);
            Cell cell = cellObject.GetComponent<Cell>();
            if (cell == null)
            {
                Destroy(cellObject);
                return null;
            }

            cell.Setup(cellMessage, this, this);
            return cell;
        }

        protected virtual GameObject CellWrapperPrefab(ICellMessage cellMessage)
        {
            return _cellWrapperPrefab;
        }
        #endregion

        #region ICellListener
        /// <summary>
        /// The item must be valid, fit where the cell stands, stay under its limit on the board,
        /// and be either in storage or affordable.
        /// </summary>
        public virtual bool CanAddCell(Cell cell)
        {
            if (cell.IsPlacedInWorld())
            {
                return false;
            }

            ICellBoardItem item = ItemFactory.LoadById<ICellBoardItem>(cell.ItemId);
            if (!item.IsValid() || !IsCellPlacementValid(cell))
            {
                return false;
            }

            if (item.MaxAllowed > 0 && Model.GetCellsWithItemId(cell.ItemId).Length >= item.MaxAllowed)
            {
                return false;
            }

            return BoardStorageManager.Instance.HasItem(cell.ItemId) || item.CanPurchase();
        }

        /// <summary>
        /// Puts a new cell on the board. An item in storage is taken from there; any other is
        /// bought and starts its building time. The cell gets the next free id, the model takes its
        /// message where the cell stands, and the add or unstore event is queued.
        /// </summary>
        public virtual bool AddCell(Cell cell)
        {
            if (!CanAddCell(cell))
            {
                return false;
            }

            int itemId = cell.ItemId;
            CellMessage baseCell = cell.CellInfo.BaseCell;
            baseCell.cellId = NextCellId();
            baseCell.SetPosition(GetCellPositionInModelSpace(cell));
            baseCell.SetRotation(cell.Rotation);
            cell.SetupStartTime();

            IChangeEvent changeEvent;
            if (BoardStorageManager.Instance.HasItem(itemId))
            {
                BoardStorageManager.Instance.UnstoreItem(itemId);
                var unstoreEvent = new UnstoreCellChangeEventMessage();
                unstoreEvent.cellChangeEventMessage.cellId = baseCell.cellId;
                unstoreEvent.itemId = itemId;
                unstoreEvent.targetX = baseCell.ServerX;
                unstoreEvent.targetZ = baseCell.ServerZ;
                unstoreEvent.targetRotation = baseCell.rotation;
                changeEvent = unstoreEvent;
            }
            else
            {
                PurchaseCell(ItemFactory.LoadById<ICellBoardItem>(itemId));
                // The item counts as gained only when buying it did not put it in storage.
                if (!BoardStorageManager.Instance.HasItem(itemId))
                {
                    EventManager.Broadcast(new GainItemEvent(itemId, 1));
                }
                var addEvent = new AddCellChangeEventMessage();
                addEvent.cellChangeEventMessage.cellId = baseCell.cellId;
                addEvent.itemId = itemId;
                addEvent.targetX = baseCell.ServerX;
                addEvent.targetZ = baseCell.ServerZ;
                addEvent.targetRotation = baseCell.rotation;
                changeEvent = addEvent;
            }

            Model.AddCell(cell.CellInfo);
            cell.transform.SetParent(_cellContainer, true);
            Grid.ObjectPlacedOnGrid(cell);
            _cells.Add(cell);

            ChangeEventController.Instance.AddChangeEvent(changeEvent);
            EventManager.Broadcast(new PlaceItemEvent(itemId));

            cell.RefreshCellItem();
            OnCellAddedToBoard(cell);
            return true;
        }

        /// <summary>
        /// Pays for the item and records it as bought.
        /// </summary>
        protected virtual void PurchaseCell(ICellBoardItem cellItem)
        {
            cellItem.Purchase();
            Model.AddPurchasedItem(cellItem.ItemId);
        }

        /// <summary>
        /// Takes the cell off the model and the grid; the cell itself stays for its owner to
        /// destroy.
        /// </summary>
        public void RemoveCell(Cell cell)
        {
            Model.RemoveCell(cell.CellId);
            Grid.ObjectRemovedFromGrid(cell);
            _cells.Remove(cell);
            OnCellRemovedFromBoard(cell);
        }

        /// <summary>
        /// Moves the cell's item into storage, which queues the store event, and takes the cell off
        /// the board.
        /// </summary>
        public bool StoreCell(Cell cell)
        {
            if (!Model.StoreCell(cell.CellId))
            {
                return false;
            }
            RemoveCell(cell);
            cell.DestroyCell();
            return true;
        }

        /// <summary>
        /// Pays out the item's selling price, queues the sell event and takes the cell off the
        /// board.
        /// </summary>
        public bool SellCell(Cell cell)
        {
            ICellBoardItem item = ItemFactory.LoadById<ICellBoardItem>(cell.ItemId);
            if (!item.IsValid() || item.IsNonSellable)
            {
                return false;
            }

            var sellEvent = new SellCellChangeEventMessage();
            sellEvent.cellChangeEventMessage.cellId = cell.CellId;
            ChangeEventController.Instance.AddChangeEvent(sellEvent);
            LegacyCurrencyManagerFactory.GetCurrencyManager().AddCurrency(item.SellingPrice, CurrencyType.Cash);

            RemoveCell(cell);
            cell.DestroyCell();
            return true;
        }

        /// <summary>
        /// Sells one of the cell's item from storage; the cell was only shown for the choice and
        /// goes.
        /// </summary>
        public bool SellCellFromStorage(Cell cell)
        {
            ICellBoardItem item = ItemFactory.LoadById<ICellBoardItem>(cell.ItemId);
            if (!item.IsValid() || item.IsNonSellable || !BoardStorageManager.Instance.UnstoreItem(cell.ItemId))
            {
                return false;
            }

            var sellEvent = new SellItemFromStorageChangeEventMessage();
            sellEvent.itemId = cell.ItemId;
            sellEvent.quantity = 1;
            ChangeEventController.Instance.AddChangeEvent(sellEvent);
            LegacyCurrencyManagerFactory.GetCurrencyManager().AddCurrency(item.SellingPrice, CurrencyType.Cash);

            cell.DestroyCell();
            return true;
        }

        public void CellWillMoveToPosition(Cell cell, TransformData fromTransform, TransformData toTransform)
        {
            OnCellTransformWillChange(cell, fromTransform, toTransform);
        }

        /// <summary>
        /// The grid and the model take the cell where it now stands; the model queues the move
        /// event when the spot or turn changed.
        /// </summary>
        public void CellDidMoveToPosition(Cell cell, TransformData fromTransform, TransformData toTransform)
        {
            Grid.ObjectRemovedFromGrid(cell);
            Grid.ObjectPlacedOnGrid(cell);
            Model.SetCellPosition(cell.CellId, toTransform.position, toTransform.rotation);
            OnCellTransformDidChange(cell, fromTransform, toTransform);
        }
        #endregion

        #region ICellDataSource
        /// <summary>
        /// Whether cell positions given in model space are kept inside the board's land.
        /// </summary>
        public virtual bool ShouldCellsClampOnModel
        {
            get { return true; }
        }

        public bool IsCellPlacementValid(Cell cell)
        {
            return Grid.IsObjectPlacementValid(cell);
        }

        /// <summary>
        /// Every slot under the cell exists and is land, whatever stands on it.
        /// </summary>
        public bool IsCellInsideModelBoundaries(Cell cell)
        {
            List<IGridSlot> slots = Grid.GetSlotsOccupiedByObject(cell);
            if (slots.Count != cell.Size.x * cell.Size.y)
            {
                return false;
            }
            foreach (IGridSlot slot in slots)
            {
                if (!slot.IsValid)
                {
                    return false;
                }
            }
            return true;
        }

        public bool IsAlreadyPurchasedCell(Cell cell)
        {
            return cell.CellId != 0 && Model.IsAlreadyPurchasedCell(cell.CellId);
        }

        /// <summary>
        /// The cell's position, on whole slots; when cells clamp on the model, moved so its whole
        /// footprint lies inside the board's bounding rect.
        /// </summary>
        public Vector3 GetCellPositionInModelSpace(Cell cell)
        {
            IntVector2 position = cell.GridPosition;
            if (ShouldCellsClampOnModel)
            {
                IntRect bounds = Model.BoundingRect;
                IntVector2 size = cell.Size;
                position = IntVector2.Of(Mathf.Clamp(position.x, bounds.x, Mathf.Max(bounds.x, bounds.xMax - size.x)),
                                         Mathf.Clamp(position.y, bounds.y, Mathf.Max(bounds.y, bounds.yMax - size.y)));
            }
            return new Vector3(position.x, 0f, position.y);
        }

        /// <summary>
        /// From the middle of the cell's footprint to the middle of the board's land.
        /// </summary>
        public float GetCellDistanceToCenter(Cell cell)
        {
            Vector2 cellCenter = new Vector2(cell.GridPosition.x + cell.Size.x / 2f, cell.GridPosition.y + cell.Size.y / 2f);
            return Vector2.Distance(cellCenter, Model.Center);
        }

        /// <summary>
        /// The other cells on the slots bordering the cell's footprint, corners left out.
        /// </summary>
        public Cell[] GetCellsAdjacentToCell(Cell cell)
        {
            var adjacentCells = new List<Cell>();
            foreach (IGridSlot slot in Grid.GetSlotsAdjacentToObject(cell))
            {
                Cell adjacentCell = slot.ObjectInSlot as Cell;
                if (adjacentCell != null && adjacentCell != cell && !adjacentCells.Contains(adjacentCell))
                {
                    adjacentCells.Add(adjacentCell);
                }
            }
            return adjacentCells.ToArray();
        }

        public Vector3[] GetPositionsOccupiedByCell(Cell cell)
        {
            return SlotPositions(new GridObject(cell.GridPosition, cell.GridRotation, cell.ItemInfo.Size));
        }

        /// <summary>
        /// Where the model holds the cell, which is where it stood before the player moved it.
        /// </summary>
        public Vector3[] GetPositionsOccupiedByCellModel(Cell cell)
        {
            CellMessage baseCell = cell.CellInfo.BaseCell;
            Vector3 position = baseCell.GetPosition();
            IntVector2 gridPosition = IntVector2.Of(Mathf.RoundToInt(position.x), Mathf.RoundToInt(position.z));
            return SlotPositions(new GridObject(gridPosition, baseCell.rotation, cell.ItemInfo.Size));
        }

        /// <summary>
        /// The corners of the free land slots in the ring layer slots out from the cell's
        /// footprint, corners left out.
        /// </summary>
        public Vector3[] GetFreePositionsAdjacentToCell(Cell cell, int layer = 0)
        {
            var freePositions = new List<Vector3>();
            IntVector2 start = cell.GridPosition - IntVector2.One * (layer + 1);
            IntVector2 end = cell.GridPosition + cell.Size + IntVector2.One * layer;
            for (int x = start.x; x <= end.x; x++)
            {
                for (int y = start.y; y <= end.y; y++)
                {
                    bool onRing = x == start.x || x == end.x || y == start.y || y == end.y;
                    bool onCorner = (x == start.x || x == end.x) && (y == start.y || y == end.y);
                    if (onRing && !onCorner && IsFreeSlot(IntVector2.Of(x, y)))
                    {
                        freePositions.Add(new Vector3(x, 0f, y));
                    }
                }
            }
            return freePositions.ToArray();
        }

        /// <summary>
        /// The free land slot nearest to the middle of the cell.
        /// </summary>
        public Vector3? GetNearestFreePositionFromCell(Cell cell)
        {
            return GetNearestFreePositionFromPoint(cell.PivotWorldPosition);
        }
        #endregion

        #region Board queries
        /// <summary>
        /// The slot holding the world point.
        /// </summary>
        public IntVector2 GetBoardPoint(Vector3 worldPoint)
        {
            return IntVector2.Of(Mathf.FloorToInt(worldPoint.x), Mathf.FloorToInt(worldPoint.z));
        }

        public Cell GetCellAtPosition(Vector3 worldPoint)
        {
            IGridSlot slot = Grid.GetSlotAtPosition(GetBoardPoint(worldPoint));
            return slot != null ? slot.ObjectInSlot as Cell : null;
        }

        /// <summary>
        /// Where the camera's line of sight through the middle of the view meets the ground; the
        /// middle of the land when it looks above the horizon.
        /// </summary>
        public Vector3 GetBoardLookatPosition(Camera camera)
        {
            Ray ray = camera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));
            if (ray.direction.y >= 0f)
            {
                Vector2 center = Model.Center;
                return new Vector3(center.x, 0f, center.y);
            }
            float distance = -ray.origin.y / ray.direction.y;
            return ray.origin + ray.direction * distance;
        }

        /// <summary>
        /// The corner of the free land slot closest to the point; null when no slot is free.
        /// </summary>
        public Vector3? GetNearestFreePositionFromPoint(Vector3 point)
        {
            IntRect bounds = Model.BoundingRect;
            Vector3? nearest = null;
            float nearestDistance = float.MaxValue;
            for (int x = bounds.x; x < bounds.xMax; x++)
            {
                for (int y = bounds.y; y < bounds.yMax; y++)
                {
                    if (!IsFreeSlot(IntVector2.Of(x, y)))
                    {
                        continue;
                    }
                    float distance = (new Vector3(x + 0.5f, 0f, y + 0.5f) - new Vector3(point.x, 0f, point.z)).sqrMagnitude;
                    if (distance < nearestDistance)
                    {
                        nearestDistance = distance;
                        nearest = new Vector3(x, 0f, y);
                    }
                }
            }
            return nearest;
        }

        /// <summary>
        /// The expansions the user has finished.
        /// </summary>
        public int getNumberOfUserExpansions()
        {
            int count = 0;
            foreach (UserExpansionMessage userExpansion in Model.UserExpansions.data.Values)
            {
                if (userExpansion.IsComplete())
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Lets the player lay tiles of the ground item.
        /// </summary>
        public void EnterGroundEditMode(int itemId)
        {
            GroundEditMode.tileId = itemId;
            Singleton<GameModeManager>.Instance.EnableGameMode<GroundEditMode>();
        }

        private bool IsFreeSlot(IntVector2 position)
        {
            IGridSlot slot = Grid.GetSlotAtPosition(position);
            return slot != null && slot.IsValid && !slot.ContainsObject;
        }

        private Vector3[] SlotPositions(IGridObject gridObject)
        {
            var positions = new List<Vector3>();
            for (int x = 0; x < gridObject.Size.x; x++)
            {
                for (int y = 0; y < gridObject.Size.y; y++)
                {
                    positions.Add(new Vector3(gridObject.GridPosition.x + x, 0f, gridObject.GridPosition.y + y));
                }
            }
            return positions.ToArray();
        }

        /// <summary>
        /// One more than the highest cell id on the board, so a new cell never takes the id of one
        /// the server knows.
        /// </summary>
        private ulong NextCellId()
        {
            ulong highestCellId = 0;
            foreach (object cellObject in Model.Cells)
            {
                ICellMessage cellMessage = cellObject as ICellMessage;
                if (cellMessage != null && cellMessage.BaseCell.cellId > highestCellId)
                {
                    highestCellId = cellMessage.BaseCell.cellId;
                }
            }
            return highestCellId + 1;
        }
        #endregion
    }
}
