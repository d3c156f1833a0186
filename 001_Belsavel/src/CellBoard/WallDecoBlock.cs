/*
 * Represents one decoration hung on a wall in the cell board editor and turns each edit into a
 * queued change event. InitWithData loads the item definition and sizes the block. While dragging,
 * OnDragUpdated turns it to face the projected wall. CommitPosition then attaches it to the wall
 * found at GridPosition, moves it to another wall, sends it back or destroys it. Add, store and
 * sell convert the owning wall's position to grid coordinates, queue an event with
 * ChangeEventController and attach or detach the block through WallBlock; RemoveItem only detaches
 * and destroys.
 */
namespace Belsavel.CellBoard
{
    using Belsavel.Core;
    using Belsavel.Core.ChangeEvents;
    using Belsavel.Core.MeshMerge;
    using Belsavel.Currency;
    using Belsavel.Events;
    using Belsavel.InputHandling;
    using Belsavel.Items;
    using UnityEngine;

    [RequireComponent(typeof(Collider))]
    public class WallDecoBlock : MonoBehaviour, IEditableGridItem, IEditableItem, IGridObject
    {
        private const float kWallOffsetMultiplier = -0.5f;
        public const string kLayerName = "WallDeco";
        private const string kFeatureName = "WallDecoBlock";

        /// <summary>
        /// Key for ItemFactory.LoadById; the item definition is loaded again on each check rather
        /// than kept.
        /// </summary>
        private int _itemId;
        /// <summary>
        /// Footprint as the item defines it; _invertedSize is the same with x and y swapped, and
        /// Size picks between them by facing. Both stay zero when the item id is not valid.
        /// </summary>
        private IntVector2 _size;
        private IntVector2 _invertedSize;
        private IWallDecoDataSource _dataSource;
        private MeshMergeControllerBase _meshMergeController;
        private WallBlock _wall;
        private WallDecorationMessage _wallDecorationMessage;
        /// <summary>
        /// Set only by RemoveItem and read through IsItemRemoved.
        /// </summary>
        private bool _itemRemoved;

        public int ItemId { get { return _itemId; } }

        public WallBlock Wall { get { return _wall; } }

        public WallDecorationMessage WallDecorationMessage { get { return _wallDecorationMessage; }}

        public void InitWithData(
            int inItemId,
            WallDecorationMessage wallDecoMessage,
            IWallDecoDataSource dataSource)
        {
            _itemId = inItemId;
            var cbitem = ItemFactory.LoadById<ICellBoardItem>(_itemId);

            // Zeroed before the validity check, so an invalid id leaves a zero footprint; the
            // early return also leaves the message and _dataSource unassigned by this call.
            _size = IntVector2.Zero;
            _invertedSize = IntVector2.Zero;

            if (!cbitem.IsValid())
            {
                return;
            }

            _wallDecorationMessage = wallDecoMessage;

            _dataSource = dataSource;
            _size = cbitem.Size;
            _invertedSize = IntVector2.Of(_size.y, _size.x);

            gameObject.name = string.Format("Decoration {0}", _itemId);

            var boardCollider = GetComponent<BoxCollider>();
            if (boardCollider != null)
            {
                // The collider's x extent becomes the item's Size.y while y and z are kept; an
                // item of size (3, 1) gets a collider 1 unit wide.
                boardCollider.size = new Vector3(cbitem.Size.y, boardCollider.size.y, boardCollider.size.z);
            }

            AttachBehaviours(cbitem);
        }

        private void AttachBehaviours(ICellBoardItem cellBoardItem)
        {
            // Adds to this game object the components named in the item's Behaviours list.
            gameObject.GetOrAddComponentsFromStringArray(cellBoardItem.Behaviours);
        }

        public void SetWall(WallBlock block)
        {
            _wall = block;
        }

        private void Awake()
        {
            // Taps on this object are routed to its own game object.
            var tappable = gameObject.GetOrAddComponent<TappableObject>();
            tappable.listener = gameObject;

            // Cached for the MeshMergeController property; null when the object has no such
            // component.
            _meshMergeController = gameObject.GetComponent<MeshMergeControllerBase>();
        }

        /// <summary>
        /// Returns false only when the Unity object is already destroyed. Every other path returns
        /// true, including the reset and destroy paths, so the result does not say whether the
        /// placement was accepted.
        /// </summary>
        public bool CommitPosition()
        {
            if (gameObject == null)
            {
                return false;
            }

            if (IsItemPlacementValid() && IsPlacedInWorld())
            {
                WallBlock newWall = _dataSource.GetWallWithCoordinates(GridPosition, transform.rotation);

                // A move needs both an old and a new wall that differ. When _wall is null the else
                // branch does nothing, because its check also needs _wall.
                if (_wall != newWall && newWall != null && _wall != null)
                {
                    MoveItem(newWall);
                }
                else
                {
                    // Re-attaches only when the block is not already parented to its wall, for
                    // example after being dragged off and dropped back on the same wall.
                    if (_wall != null && _wall.transform != transform.parent)
                    {
                        _wall.AddDecoration(this);
                    }
                }
            }
            else
            {
                // An invalid drop sends a block that already has a wall back to it; a block that
                // never had one is destroyed.
                if (IsPlacedInWorld())
                {
                    ResetPosition();
                }
                else
                {
                    DestroyBlock();
                }
            }
            return true;
        }

        public void ResetPosition()
        {
            // Puts the block back on its current wall; callers reach this only after
            // IsPlacedInWorld has confirmed a wall.
            _wall.AddDecoration(this);
        }

        private void MoveItem(WallBlock newWall)
        {
            Vector3 oldPosition = _wall.gameObject.transform.position;
            // Negative wall coordinates are clamped to 0 before ClientToServerVector and then
            // rounded to the nearest integer. For example, a wall at x -0.4 is treated as x 0.
            oldPosition.x = (oldPosition.x < 0) ? 0 : oldPosition.x;
            oldPosition.z = (oldPosition.z < 0) ? 0 : oldPosition.z;
            oldPosition = oldPosition.ClientToServerVector();

            IntVector2 oldGridPosition = IntVector2.Of(Mathf.RoundToInt(oldPosition.x), Mathf.RoundToInt(oldPosition.z));

            Vector3 newPosition = newWall.gameObject.transform.position;
            newPosition.x = (newPosition.x < 0) ? 0 : newPosition.x;
            newPosition.z = (newPosition.z < 0) ? 0 : newPosition.z;
            newPosition = newPosition.ClientToServerVector();

            IntVector2 newGridPosition = IntVector2.Of(Mathf.RoundToInt(newPosition.x), Mathf.RoundToInt(newPosition.z));

            // move
            var item = new MoveWallDecoChangeEventMessage();

            // The event carries both grid positions, the item id and both orientations. It is
            // built from _wall before the block is handed to newWall.
            item.Setup(
                oldGridPosition,
                newGridPosition,
                _itemId,
                _wall.Orientation,
                newWall.Orientation);

            ChangeEventController.Instance.AddChangeEvent(item);

            newWall.AddDecoration(this);
        }

        public void DestroyBlock()
        {
            GameObject.Destroy(gameObject);
        }

        public Transform ObjectTransform { get { return gameObject.transform; } }

        public bool CanStoreEditableItem()
        {
            // Storability comes from the item definition, not from this instance.
            var item = ItemFactory.LoadById<ICellBoardItem>(_itemId);
            return item.IsStorable;
        }

        public bool CanRotateEditableItem()
        {
            return false;
        }

        public void RotateEditableItem()
        {
        }

        public bool StoreEditableItem()
        {
            if (!CanStoreEditableItem())
            {
                return false;
            }

            // Storage is asked first; if it refuses, no event is queued and the block stays on its
            // wall.
            bool stored = BoardStorageManager.Instance.StoreBoardItem(_itemId, 1);
            if (!stored)
            {
                return false;
            }

            Vector3 pos = _wall.gameObject.transform.position;
            // Unlike sell and move, coordinates here are rounded before the conversion as well as
            // after it; negatives still become 0.
            pos.x = (pos.x < 0) ? 0 : Mathf.Round(pos.x);
            pos.z = (pos.z < 0) ? 0 : Mathf.Round(pos.z);
            pos = pos.ClientToServerVector();

            var item = new StoreWallDecoChangeEventMessage(
                Mathf.RoundToInt(pos.x),
                Mathf.RoundToInt(pos.z),
                _itemId,
                _wall.Orientation);

            ChangeEventController.Instance.AddChangeEvent(item);

            // Detaches with true, as sell does; RemoveItem passes false.
            _wall.RemoveDecoration(true);
            return true;
        }

        public bool CanSellEditableItem()
        {
            var item = ItemFactory.LoadById<ICellBoardItem>(_itemId);
            return !item.IsNonSellable;
        }

        public void SellEditableItem()
        {
            // Unsellable items are ignored without any signal to the caller.
            if (CanSellEditableItem())
            {
                Vector3 pos = _wall.gameObject.transform.position;
                pos.x = (pos.x < 0) ? 0 : pos.x;
                pos.z = (pos.z < 0) ? 0 : pos.z;
                pos = pos.ClientToServerVector();

                var item = new SellWallDecoChangeEventMessage(
                    Mathf.RoundToInt(pos.x),
                    Mathf.RoundToInt(pos.z),
                    _itemId,
                    _wall.Orientation);
                ChangeEventController.Instance.AddChangeEvent(item);

                var cbitem = ItemFactory.LoadById<ICellBoardItem>(_itemId);
                // The item's SellingPrice is credited as Cash after the sell event is queued.
                LegacyCurrencyManagerFactory.GetCurrencyManager().AddCurrency(cbitem.SellingPrice, CurrencyType.Cash);

                _wall.RemoveDecoration(true);
            }
        }

        public bool CanSellItemFromStorage()
        {
            return false;
        }

        public void SellItemFromStorage()
        {
        }

        public bool IsItemPlacementValid()
        {
            return _dataSource.IsWallDecoPlacementValid(this);
        }

        public bool IsPlacedInWorld()
        {
            // Placed means a wall is assigned, which SetWall does.
            return _wall != null;
        }

        public bool CanAddItem()
        {
            var item = ItemFactory.LoadById<ICellBoardItem>(_itemId);
            if (!item.IsValid())
            {
                return false;
            }

            if (!IsItemPlacementValid())
            {
                return false;
            }

            // The item must be in storage or purchasable; a stored item can be placed even when
            // CanPurchase is false.
            var hasItem = BoardStorageManager.Instance.HasItem(_itemId);
            var canPurchase = item.CanPurchase();
            if (!hasItem && !canPurchase)
            {
                return false;
            }

            return true;
        }

        public bool AddItem()
        {
            if (!CanAddItem())
            {
                return false;
            }

            // Same wall lookup as CommitPosition; the block is attached before coordinates are
            // read.
            WallBlock newWall = _dataSource.GetWallWithCoordinates(GridPosition, transform.rotation);
            newWall.AddDecoration(this);

            // Coordinates come from the block's parent after AddDecoration, not from the block
            // itself.
            Vector3 pos = gameObject.transform.parent.position;
            pos.x = (pos.x < 0) ? 0 : pos.x;
            pos.z = (pos.z < 0) ? 0 : pos.z;
            pos = pos.ClientToServerVector();

            IChangeEvent item;

            // HasItem is checked before UnstoreItem, so the event type reflects storage as it was
            // before this placement.
            if (BoardStorageManager.Instance.HasItem(_itemId))
            {
                item = new UnstoreWallDecoChangeEventMessage(
                    Mathf.RoundToInt(pos.x),
                    Mathf.RoundToInt(pos.z),
                    _itemId,
                    newWall.Orientation);
                BoardStorageManager.Instance.UnstoreItem(_itemId);
            }
            else
            {
                item = new AddWallDecoChangeEventMessage(
                Mathf.RoundToInt(pos.x),
                Mathf.RoundToInt(pos.z),
                _itemId,
                    newWall.Orientation);

                var cbitem = ItemFactory.LoadById<ICellBoardItem>(_itemId);
                // After the purchase, GainItemEvent is broadcast only if the item is still not in
                // storage.
                cbitem.Purchase();
                if (!BoardStorageManager.Instance.HasItem(_itemId))
                {
                    EventManager.Broadcast(new GainItemEvent(_itemId, 1));
                }
            }

            // Broadcast on both the unstore and purchase paths, before the change event is queued.
            EventManager.Broadcast(new PlaceItemEvent(_itemId));

            ChangeEventController.Instance.AddChangeEvent(item);
            return true;
        }

        public void RemoveItem()
        {
            _itemRemoved = true;
            // Unity's object truth test skips the detach when the block never had a wall.
            if (_wall)
            {
                _wall.RemoveDecoration(false);
            }
            DestroyBlock();
        }

        public bool IsItemRemoved()
        {
            return _itemRemoved;
        }
        public MeshMergeControllerBase MeshMergeController { get { return _meshMergeController; } }

        public IntVector2 GridPosition
        {
            get
            {
                int x;
                int y;
                // Example: position x 5.5 with Size.y 2 gives floor(5.5 - 0.5) = 5; z 3 with
                // Size.x 1 gives 3. Results below 0 are clamped to 0.
                x = Mathf.Max(0, Mathf.FloorToInt(transform.position.x - ((Size.y - 1) / 2.0f)));
                y = Mathf.Max(0, Mathf.FloorToInt(transform.position.z - ((Size.x - 1) / 2.0f)));
                return IntVector2.Of(x, y);
            }
        }

        public IntVector2 Size
        {
            get
            {
                Vector3 localAngles = gameObject.transform.eulerAngles;
                // A facing of 90 degrees, on the block or on its parent, keeps the defined
                // footprint. Example: an item of (2, 1) reports (2, 1) at 90 degrees and (1, 2) at
                // 0 or 180.
                if ((Mathf.RoundToInt(localAngles.y) == 90) ||
                   ((gameObject.transform.parent != null) && (Mathf.RoundToInt(gameObject.transform.parent.eulerAngles.y) == 90)))
                {
                    return _size;
                }
                else
                {
                    return _invertedSize;
                }
            }
        }

        public int GridRotation
        {
            // World y rotation rounded to whole degrees.
            get { return Mathf.RoundToInt(transform.eulerAngles.y); }
        }

        public void OnDragUpdated()
        {
            // Copying the projected wall's rotation makes Size and GridPosition follow that wall's
            // facing. The rotation is left unchanged when no wall is found.
            var wall = _dataSource.GetProjectedWallWithCoordinates(transform.position, transform.rotation);

            if (wall != null)
            {
                transform.rotation = wall.transform.rotation;
            }
        }
    }
}
