using ProtoBuf;
using Belsavel.Protobuf;
using Belsavel;

namespace Belsavel.ReplayEvent
{
	public partial class ReplayEventRewardTierDictionaryMessage : _ProtobufBackedGenericDictionaryMessage<string, Belsavel.Puzzle.PuzzleItemRewardListMessage>
	{
	}
}
