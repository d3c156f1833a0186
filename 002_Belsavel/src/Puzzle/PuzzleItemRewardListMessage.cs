using Belsavel.Core.Protobuf;

namespace Belsavel.Puzzle
{
    public partial class PuzzleItemRewardListMessage : ProtobufList<Belsavel.Puzzle.PuzzleItemRewardMessage>
    {
    }
}
