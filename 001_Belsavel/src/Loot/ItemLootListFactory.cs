/*
 * Holds the item loot list the loot code reads. ItemLootList.Instance is fetched lazily as the
 * default until SetItemLootList installs another list.
 */
using Belsavel.Core;

namespace Belsavel.Loot
{
    public static class ItemLootListFactory
    {
        private static IItemLootList _itemLootListInstance;
        private static IItemLootList _defaultItemLootList;

        public static IItemLootList GetItemLootList()
        {
            if (_itemLootListInstance == null)
            {
                 _itemLootListInstance = GetDefaultItemLootList();
            }

            return _itemLootListInstance;
        }

        public static IItemLootList GetDefaultItemLootList()
        {
            if (_defaultItemLootList == null)
            {
                _defaultItemLootList = ItemLootList.Instance;
            }

            return _defaultItemLootList;
        }

        public static void SetItemLootList(IItemLootList itemLootList)
        {
            // Setting null makes the next GetItemLootList fall back to the cached default again.
            _itemLootListInstance = itemLootList;
        }
    }
}
