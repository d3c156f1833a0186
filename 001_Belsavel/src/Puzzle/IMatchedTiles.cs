/*
 * Holds the matched tile slots in a HashSet, so a slot appears at most once; Reset clears the
 * result.
 */
using System.Collections.Generic;

namespace Belsavel.Puzzle
{
    public interface IMatchedTiles
    {
        HashSet<ITileSlot> TileSlots { get; set; }
        void Reset();
    }
}
