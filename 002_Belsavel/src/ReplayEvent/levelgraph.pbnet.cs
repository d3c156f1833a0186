using ProtoBuf;
using Belsavel.Protobuf;
using Belsavel;
using Belsavel.Routines;

namespace Belsavel.ReplayEvent
{
	public partial class ReplayEventRewardTierDictionaryMessage : _ProtobufBackedGenericDictionaryMessage<string, Belsavel.Puzzle.PuzzleItemRewardListMessage>
	{
	}
}
