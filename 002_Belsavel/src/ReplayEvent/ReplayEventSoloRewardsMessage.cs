using Belsavel.Core.Protobuf;

namespace Belsavel.ReplayEvent
{
    public partial class ReplayEventSoloRewardsMessage : ProtobufDictionary<int, Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage>
    {
    }
}
