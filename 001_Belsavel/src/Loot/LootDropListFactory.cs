/*
 * Supplies the shared loot drop list: whichever list was last set, or otherwise a NullLootDropList
 * created once on first need.
 */
using Belsavel.Core;

namespace Belsavel.Loot
{
    public class LootDropListFactory
    {
        private static ILootDropList _lootDropList;
        private static ILootDropList _defaultLootDropList;

        public static ILootDropList GetLootDropList()
        {
            return _lootDropList ?? GetDefaultLootDropList();
        }

        private static ILootDropList GetDefaultLootDropList()
        {
            if (_defaultLootDropList == null)
            {
                _defaultLootDropList = new NullLootDropList();
            }

            return _defaultLootDropList;
        }

        public static void SetLootDropList(ILootDropList lootDropList)
        {
            // LootDropList's constructor calls this, and passing null restores the
            // NullLootDropList fallback.
            _lootDropList = lootDropList;
        }
    }
}
