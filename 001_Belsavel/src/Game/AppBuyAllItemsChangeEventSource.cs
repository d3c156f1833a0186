/*
 * Integer codes that identify the source of a buy-all-items change, from expansion through repair
 * order sets. They are mutable static fields, not constants.
 */
namespace Belsavel.Game
{
    public static class AppBuyAllItemsChangeEventSource
    {
        public static int EXPANSION = 1000;
        public static int COOKING = 1001;
        public static int MIXING = 1002;
        public static int GROCER_REPAIR = 1003;
        public static int GROCER_UPGRADE = 1004;
        public static int COIN_UPSELL = 1005;
        public static int CONTAINER_SLOT = 1006;
        public static int REPAIR_ORDER_SET = 1007;
    }
}
