/*
 * Tracks a user's place in one reward sequence as two required ints under tags 1 and 2: a start
 * timestamp and the last index reached.
 */
namespace Belsavel
{
  namespace RewardedVideoAds
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserRewardedVideoAdsRewardSequenceDataMessage")]
    public partial class UserRewardedVideoAdsRewardSequenceDataMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _startTimestamp = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"startTimestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int startTimestamp
      {
        get { return _startTimestamp; }
        set { _startTimestamp = value; }
      }

      private int _lastSequenceIndex = default(int);
      /// <summary>
      /// Zero is written like any other value, and nothing here marks a state in which no index has
      /// been reached yet.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"lastSequenceIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int lastSequenceIndex
      {
        get { return _lastSequenceIndex; }
        set { _lastSequenceIndex = value; }
      }

    }

  }
}
