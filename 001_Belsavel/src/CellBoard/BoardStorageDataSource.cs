using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Items;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// What the board storage manager knows of storage: the storage cells on the board and their
    /// capacity per storage type, the storage type of each item, and the stored items, which the
    /// board model holds. A game may put a subclass in its place.
    /// </summary>
    public class BoardStorageDataSource
    {
        private List<StorageCellBehaviour> _storageCells = new List<StorageCellBehaviour>();

        public virtual Dictionary<int, UserItemMessage> StoredUserItems
        {
            get { return GameContextModel<BoardMessage, SharedBoard>.Instance.UserItems.data; }
        }

        public virtual void Clear()
        {
            _storageCells.Clear();
        }

        public virtual void AddStorageCell(StorageCellBehaviour storageCell)
        {
            if (!_storageCells.Contains(storageCell))
            {
                _storageCells.Add(storageCell);
            }
        }

        public virtual void RemoveStorageCell(StorageCellBehaviour storageCell)
        {
            _storageCells.Remove(storageCell);
        }

        public virtual StorageCellBehaviour GetFirstStorageCellOnBoard()
        {
            return _storageCells.Count > 0 ? _storageCells[0] : null;
        }

        public virtual StorageCellBehaviour GetAnyCellWithStorageType(int storageType)
        {
            foreach (StorageCellBehaviour storageCell in _storageCells)
            {
                if (storageCell.StorageType == storageType)
                {
                    return storageCell;
                }
            }
            return null;
        }

        /// <summary>
        /// As the "BoardStorageTypeMap" model maps the item's category; None before the map has
        /// arrived.
        /// </summary>
        public virtual int GetStorageTypeForItem(int itemId)
        {
            BoardStorageTypeMap storageTypeMap = GameContextModel<StringToIntDictionaryMessage, BoardStorageTypeMap>.Instance;
            if (!storageTypeMap.HasData())
            {
                return (int)BoardStorageType.None;
            }
            return storageTypeMap.StorageTypeForItem(ItemFactory.LoadById<ICellBoardItem>(itemId));
        }

        /// <summary>
        /// Items no storage takes are held without limit.
        /// </summary>
        public virtual bool HasUnlimitedCapacityForStorageType(int storageType)
        {
            return storageType == (int)BoardStorageType.None;
        }

        /// <summary>
        /// What the storage cells of the type hold together; nothing when the board has none.
        /// </summary>
        public virtual int GetCapacityForStorageType(int storageType)
        {
            if (HasUnlimitedCapacityForStorageType(storageType))
            {
                return BoardStorageManager.kMaxStorageCapacity;
            }

            int capacity = 0;
            foreach (StorageCellBehaviour storageCell in _storageCells)
            {
                if (storageCell.StorageType == storageType)
                {
                    capacity += storageCell.GetCapacity();
                }
            }
            return capacity;
        }

        public virtual bool CanStoreBoardItem(int itemId, int quantity)
        {
            return quantity > 0 && ItemFactory.LoadById<ICellBoardItem>(itemId).IsValid();
        }
    }
}
