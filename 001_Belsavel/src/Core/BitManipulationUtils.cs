namespace Belsavel.Core
{
    /// <summary>
    /// Reads and writes single bits of a flags integer. The flag is the bit's mask (1, 2, 4 ...),
    /// as in ItemFlags and CellFlags.
    /// </summary>
    public static class BitManipulationUtils
    {
        /// <summary>
        /// True when any bit of the mask is set in the flags.
        /// </summary>
        public static bool GetBitValueForFlag(this int flags, int flag)
        {
            return (flags & flag) != 0;
        }

        /// <summary>
        /// Returns the flags with the mask's bits set or cleared; the other bits keep their value.
        /// </summary>
        public static int SetBitValueForFlag(this int flags, int flag, bool value)
        {
            return value ? (flags | flag) : (flags & ~flag);
        }
    }
}
