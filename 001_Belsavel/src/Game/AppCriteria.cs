using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Items;

namespace Belsavel.Game
{
    /// <summary>
    /// Adds the app's rules to the shared criteria: an item is unlocked when the app item says so
    /// (early unlock, city hall level, mastery stars and the placement limit).
    /// </summary>
    public static class AppCriteria
    {
        private static bool _registered;

        public static void RegisterCriteria()
        {
            if (_registered)
            {
                return;
            }
            CellBoardItemCriteria.isUnlockedCriteria.And(new AppItemUnlockedCriterion());
            _registered = true;
        }

        private class AppItemUnlockedCriterion : ICriterion<ICellBoardItem>
        {
            public bool IsCriterionMet(ICellBoardItem entity)
            {
                IAppItem appItem = ItemFactory.LoadById<IAppItem>(entity.ItemId);
                return appItem.IsValid() && appItem.IsUnlocked;
            }
        }
    }
}
