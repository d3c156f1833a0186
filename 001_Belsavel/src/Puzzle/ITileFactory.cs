/*
 * Creates tiles from protobuf messages, either placed in a slot or falling from a world position
 * on a given board.
 */
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.Puzzle
{
    public interface ITileFactory
    {
        ITile MakeTileForSlot(ProtobufMessage message, ITileSlot slot);
        ITile MakeFallingTileForSlot(ProtobufMessage message, ITileSlot slot, Vector3 position, IPuzzleBoard board);
    }
}
