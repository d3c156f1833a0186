/*
 * Item flag constants. Each one is a single distinct bit, so flags can be combined with | and
 * tested with &.
 */
namespace Belsavel.Items
{
    public static class ItemFlags
    {
        public const int FLAG_LOOT = 0x4;
        public const int FLAG_STORABLE = 0x8;
        public const int FLAG_NONSELLABLE = 0x800000;
        public const int FLAG_NONMOVABLE = 0x1000000;

        public const int FLAG_NEEDS_EARLY_UNLOCK = 0x4000000;
    }
}
