/*
 * Supplies a cell board item's legacy currency cost and is installed by AppHooks. It loads the
 * catalog item by id. Invalid items and Gold-priced items keep the base value. Otherwise the base
 * value is replaced by the next house, civic building or container cost, checked in that order so
 * the first matching flag wins. Any other item keeps the base value.
 */
namespace Belsavel.Game
{
    using Belsavel.Core;
    using Belsavel.Items;
    using Belsavel.Currency;
    using Belsavel.Game.Items;
    
    public class ItemCategoryLegacyCurrencyCostHook : IHook<ICellBoardItem, int>
    {
        public int GetValue(ICellBoardItem target, int baseValue)
        {
            IAppItem itemFromCatalog = ItemFactory.LoadById<IAppItem>(target.ItemId);
            if (!itemFromCatalog.IsValid())
            {
                return baseValue;
            }
            if (itemFromCatalog.CellBoardItem.LegacyCurrencyType == CurrencyType.Gold)
            {
                return baseValue;
            }
            if (itemFromCatalog.IsHouse)
            {
                return itemFromCatalog.GetNextHouseCost();
            }
            if (itemFromCatalog.IsCivicBuilding)
            {
                return itemFromCatalog.GetNextCivicBuildingCost();
            }
            if (itemFromCatalog.IsContainer)
            {
                return itemFromCatalog.GetNextContainerCost();
            }
            return baseValue;
        }
    }
}
