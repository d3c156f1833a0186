/*
 * Describes one reward step in a sequence: the sequence it belongs to, its index there, a reward
 * type string, a reward id, a quantity and an optional currency group. The first five fields are
 * required and always written. The currency group under tag 6 stays null unless set and is left
 * off the wire when null. The sequence message holds these entries in its rewards list.
 */
namespace Belsavel
{
  namespace RewardedVideoAds
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RewardedVideoAdsRewardSequenceEntryMessage")]
    public partial class RewardedVideoAdsRewardSequenceEntryMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _sequenceId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sequenceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int sequenceId
      {
        get { return _sequenceId; }
        set { _sequenceId = value; }
      }

      private int _sequenceIndex = default(int);
      /// <summary>
      /// The index is stored apart from list position. Nothing here keeps the index and the entry's
      /// position in the list in step.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sequenceIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int sequenceIndex
      {
        get { return _sequenceIndex; }
        set { _sequenceIndex = value; }
      }

      private string _rewardType = "";
      /// <summary>
      /// The reward type is free text, and nothing here limits which values it may hold.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"rewardType", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string rewardType
      {
        get { return _rewardType; }
        set { _rewardType = value; }
      }

      private int _rewardId = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"rewardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rewardId
      {
        get { return _rewardId; }
        set { _rewardId = value; }
      }

      private int _quantity = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int quantity
      {
        get { return _quantity; }
        set { _quantity = value; }
      }

      private global::Belsavel.Currency.GameCurrencyAmountGroupMessage _currencyRewardGroup = null;
      /// <summary>
      /// Optional, so a reader must check for null before using the currency group.
      /// </summary>
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"currencyRewardGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Currency.GameCurrencyAmountGroupMessage currencyRewardGroup
      {
        get { return _currencyRewardGroup; }
        set { _currencyRewardGroup = value; }
      }

    }

  }
}
