/*
 * Bit flag constants for cells and expansions. Each value is a single bit, so flags combine with |
 * and are tested with &, and FLAG_NONE (0) means no bit is set.
 */
namespace Belsavel.CellBoard
{
    public static class CellFlags
    {
        /// <summary>
        /// Cell flags skip bits 2-7 and 10-14. For example, WATERED | LOCKED is 1 + 65536 = 65537.
        /// </summary>
        public const int FLAG_NONE            = 0;
        public const int FLAG_WATERED         = (1 << 0);
        public const int FLAG_FERTILIZED      = (1 << 1);

        public const int FLAG_CONSTRUCTABLE   = (1 << 8);
        public const int FLAG_IN_PREPARATION  = (1 << 9);
        
        public const int FLAG_BOARD_ASSET     = (1 << 15);
        public const int FLAG_LOCKED          = (1 << 16);
    }

    public static class ExpansionFlags
    {
        public const int FLAG_NONE              = 0;
        public const int FLAG_DISABLED          = (1 << 0);
        public const int FLAG_LOCKED            = (1 << 1);
        public const int FLAG_BORDERED          = (1 << 2);
        public const int FLAG_LOCKED_BY_QUEST   = (1 << 3);
        public const int FLAG_HAS_SIGN          = (1 << 4);
        public const int FLAG_NEVER_HAS_SIGN    = (1 << 5);
        public const int FLAG_OUTSIDE_BOUNDS    = (1 << 6);
    }
}
