/*
 * Exposes the parts list, cell id, upgraded item id, repair time, population, mastery, building
 * names and missing-parts cost, plus two actions.
 */
using Belsavel.Game.Items;
using Belsavel.Items;

namespace Belsavel.Game
{
    public interface ILocationConstructionDelegate
    {
        ConstructablePartList RepairItems { get; }
        ulong CellId { get; }
        int UpgradedItemId { get; }
        int TimeToRepair { get; }
        int Population { get; }
        int Mastery { get;}
        string BuildingItemName { get; }
        string BuildingItemPrefabName { get; }
        string BuildingItemImageName { get; }
        int BuyMissingPartsCost { get; }
        bool NeedsParts { get; }

        /// <summary>
        /// Returns a bool reporting the outcome, unlike BeginUpgrade, which returns nothing.
        /// </summary>
        bool BuyMissingParts();
        void BeginUpgrade();
    }
}
