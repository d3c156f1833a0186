/*
 * Installs the app's legacy currency cost hook into CellBoardItemHooks whenever RegisterHooks is
 * called.
 */
using Belsavel.Items;

namespace Belsavel.Game
{
    public class AppHooks
    {
        static public void RegisterHooks()
        {
            CellBoardItemHooks.legacyCurrencyCostHook = new ItemCategoryLegacyCurrencyCostHook();
        }
    }
}
