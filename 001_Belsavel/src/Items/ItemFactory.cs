using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Items
{
    /// <summary>
    /// For client-side usage only.
    /// For offline mode, the game would replace the item list with static lists read from files.
    /// For online mode, the game would replace the item list with item data from the server using the Loader pattern provided in the Core (forthcoming).
    /// Loader pattern lists could provide serialization and caching as well.
    /// </summary>
    public class ItemFactory
    {
        /// <summary>
        /// Raised when the game context update includes the "Items" key.
        /// </summary>
        public static S8Event ItemListUpdated = new S8Event();

        /// <summary>
        /// One registered item list and one null object per requested type, keyed by that type.
        /// </summary>
        static Dictionary<System.Type, object>_nullObjects = new Dictionary<System.Type, object>();
        static Dictionary<System.Type, object> _itemLists = new Dictionary<System.Type, object>();

        /// <summary>
        /// Null objects are registered up front so lookups before any list is registered return
        /// them instead of null.
        /// </summary>
        static ItemFactory()
        {
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
            
            RegisterNullObject<IItem>(NullItem.Instance);
            RegisterNullObject<ICellBoardItem>(NullCellBoardItem.Instance);
        }

        static void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            if (!updatedKeys.ContainsKey("Items"))
            {
                return;
            }

            ItemListUpdated.Invoke();
        }

        public static void RegisterItemList<T>(IItemList<T> itemList) where T : class
        {
            // Registering again for the same type replaces the earlier list.
            _itemLists[typeof(T)] = itemList;
        }

        public static void RegisterNullObject<T>(T nullObject) where T : class
        {
            _nullObjects[typeof(T)] = nullObject;
        }

        public static List<T> GetItems<T>() where T: class
        {
            if (!HasItemList<T>())
            {
                // A new empty list is returned, so changes to it are not kept anywhere.
                return new List<T>();
            }

            // The cast yields null if the object stored for this type is not an IItemList of that
            // type.
            var itemList = _itemLists[typeof(T)] as IItemList<T>;
            return itemList.Items;
        }

        public static T LoadById<T>(int itemId) where T: class
        {
            if (!HasItemList<T>())
            {
                return GetNullObject<T>();
            }

            var itemList = _itemLists[typeof(T)] as IItemList<T>;
            return itemList.LoadById(itemId);
        }

        public static bool IsValid<T>(int itemId) where T: class
        {
            if (!HasItemList<T>())
            {
                return false;
            }

            var itemList = _itemLists[typeof(T)] as IItemList<T>;
            return itemList.IsValid(itemId);
        }

        private static T GetNullObject<T>() where T : class
        {
            // Types with no registered null object get a plain null.
            if (!HasNullObject<T>()) return null;

            var defaultItem = _nullObjects[typeof(T)] as T;
            return (defaultItem == null) ? null : defaultItem;
        }

        private static bool HasNullObject<T>() where T : class
        {
            return _nullObjects.ContainsKey(typeof(T));
        }

        private static bool HasItemList<T>() where T : class
        {
            return _itemLists.ContainsKey(typeof(T));
        }
    }
}
