/*
 * Describes a puzzle board. The board has settable dimensions, and its setup, tile picking, match
 * finding and slot and tile creation are plugged in as separate strategy objects. It offers slot
 * lookup by int or float position, adds placed or falling tiles from protobuf messages, and maps
 * grid positions to world space. It can list the slots in a row, column or diagonal and enumerate
 * slots or slots with tiles. Clear and Reset return the board to a starting state.
 */
using System.Collections.Generic;
using Belsavel.Core.Protobuf;
using Belsavel.Levels;
using UnityEngine;

namespace Belsavel.Puzzle
{
    public interface IPuzzleBoard {
        int Width { get; set; }
        int Height { get; set; }

        int MaxBoardHeight { get; set; }

        IBoardInitializer BoardInitializer { get; set; }
        ITilePicker TilePicker { get; set; }
        IMatchFinder MatchFinder { get; set; }
        ITileSlotFactory SlotFactory { get; set; }
        ITileFactory TileFactory { get; set; }
        bool SlotsInitialized { get; }

        /// <summary>
        /// Float and int overloads both exist. A call with integer arguments binds to the int
        /// overload under C# overload resolution.
        /// </summary>
        T SlotAtPosition<T>(float x, float y) where T : ITileSlot;
        T SlotAtPosition<T>(int x, int y) where T : ITileSlot;
        ITile AddTileAtSlot(int x, int y, ProtobufMessage message);
        ITile AddTileAtSlot(ITileSlot slot, ProtobufMessage message);

        ITile AddFallingTile(ITileSlot slot, Vector3 position, ProtobufMessage message);

        Vector3 WorldPositionFromGamePosition(int x, int y);

        /// <summary>
        /// Both flags default to true, so one-argument calls include those slots.
        /// </summary>
        List<ITileSlot> SlotsInRow(int row, bool includeNoneTile = true);
        List<ITileSlot> SlotsInColumn(int column, bool includeEmptySlot = true);
        List<ITileSlot> SlotsInDiagonals(int row, int column);

        /// <summary>
        /// params lets callers pass any number of slots directly or as an array.
        /// </summary>
        bool IsValidMove(params ITileSlot[] slots);

        SlotEnumerator<T> SlotEnumerator<T>() where T : ITileSlot;
        SlotWithTileEnumerator<T> SlotWithTileEnumerator<T>() where T : ITileSlot;

        void Clear();
        void Reset();
    }
}
