/*
 * A grid slot with settable coordinates, its neighbouring slots, a tile-presence check and a
 * reset. IComparable lets slots be ordered.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Puzzle
{
    public interface ITileSlot : IComparable {
        int X { get; set; }
        int Y { get; set; }
        List<ITileSlot> Neighbors { get; }

        bool HasTile();
        void Reset();
    }
}
