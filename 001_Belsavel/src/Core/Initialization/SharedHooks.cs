using Belsavel.Items;
using Belsavel.Crafting;
using Belsavel.Crafting.Hooks;

namespace Belsavel.Core.Initialization
{
    /// <summary>
    /// Puts lists that sum their hooks in the shared hook slots, which start out as lists that
    /// ignore every hook, so features can add hooks to them.
    /// </summary>
    public static class SharedHooks
    {
        public static void RegisterHooks()
        {
            CellBoardItemHooks.incomeHooks = new SummatedIntHookList<ICellBoardItem>();
            ItemHooks.quantityHooks = new SummatedIntHookList<IItem>();
            CraftHooks.maturityHooks = new SummatedIntHookList<CraftMessage>();
            CraftHooks.fertilizeCostHooks = new SummatedIntHookList<FertilizeCostInfo>();
        }
    }
}
