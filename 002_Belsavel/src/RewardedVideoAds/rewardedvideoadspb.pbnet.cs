using ProtoBuf;
using Belsavel.Protobuf;
using Belsavel;

namespace Belsavel.RewardedVideoAds
{
	public partial class RewardedVideoAdsRewardPlacementToSequenceDictionaryMessage : _ProtobufBackedGenericDictionaryMessage<int, Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage>
	{
	}

	public partial class RewardedVideoAdsRewardSequenceIdToSequenceDictionaryMessage : _ProtobufBackedGenericDictionaryMessage<int, Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage>
	{
	}
}
