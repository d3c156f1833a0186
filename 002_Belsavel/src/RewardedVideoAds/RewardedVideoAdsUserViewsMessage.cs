/*
 * Stores one user's ad-viewing state as an optional dictionary of per-sequence progress under tag
 * 1 and a list of int timestamps of seen videos under tag 2.
 */
namespace Belsavel
{
  namespace RewardedVideoAds
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RewardedVideoAdsUserViewsMessage")]
    public partial class RewardedVideoAdsUserViewsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDictionaryMessage _sequences = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sequences", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDictionaryMessage sequences
      {
        get { return _sequences; }
        set { _sequences = value; }
      }

      private global::System.Collections.Generic.List<int> _seenVideoTimestamps = new global::System.Collections.Generic.List<int>();
      /// <summary>
      /// IsPacked is not set, so each timestamp is written as its own tagged varint, and an empty
      /// list is omitted. Nothing here trims or sorts the list, and reading appends to entries
      /// already present.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, Name=@"seenVideoTimestamps", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> seenVideoTimestamps
      {
        get { return _seenVideoTimestamps; }
        set { _seenVideoTimestamps = value; }
      }

    }

  }
}
