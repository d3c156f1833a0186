using Belsavel.Core.Protobuf;

namespace Belsavel.ReplayEvent
{
    public partial class ReplayEventLeaderboardRewardsMessage : ProtobufDictionary<int, Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage>
    {
    }
}
