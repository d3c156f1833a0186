using Belsavel.Core;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Checks on a player's expansion that need the game clock, kept out of the message itself.
    /// </summary>
    public static class UserExpansionMessageExtensions
    {
        /// <summary>
        /// True once the game clock has reached the expansion's matureTime.
        /// </summary>
        public static bool IsMature(this UserExpansionMessage message)
        {
            return TimeUtils.Now >= message.matureTime;
        }
    }
}
