using Belsavel.Core.Protobuf;

namespace Belsavel.RewardedVideoAds
{
    public partial class UserRewardedVideoAdsRewardSequenceDictionaryMessage : ProtobufDictionary<int, Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage>
    {
    }
}
