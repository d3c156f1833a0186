/*
 * Defines one reward sequence: its id, a cooldown and the ordered list of reward entries, each of
 * which also carries the sequence id. Id and cooldown are required ints under tags 1 and 2, and
 * the entries are a repeated field under tag 3.
 */
namespace Belsavel
{
  namespace RewardedVideoAds
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RewardedVideoAdsRewardSequenceMessage")]
    public partial class RewardedVideoAdsRewardSequenceMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _sequenceId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sequenceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int sequenceId
      {
        get { return _sequenceId; }
        set { _sequenceId = value; }
      }

      private int _cooldown = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cooldown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int cooldown
      {
        get { return _cooldown; }
        set { _cooldown = value; }
      }

      private global::System.Collections.Generic.List<global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage> _rewards = new global::System.Collections.Generic.List<global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage>();
      /// <summary>
      /// Entries are written and read back in list order. protobuf-net appends to the existing list
      /// on read, so a reused instance gains duplicate entries. An empty list writes nothing and
      /// reads back empty, not null.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage> rewards
      {
        get { return _rewards; }
        set { _rewards = value; }
      }

    }

  }
}
