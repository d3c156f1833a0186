/*
 * Definition of a gate and what it asks for: gems, friends, a maturity time and an optional
 * currency cost, identified by sourceId. GateListMessage holds a list of these, and
 * GatePassOptionsMessage has four flags named after gems, time, friends and currency cost.
 */
namespace Belsavel
{
  namespace Gate
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GateMessage")]
    public partial class GateMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _sourceId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sourceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int sourceId
      {
        get { return _sourceId; }
        set { _sourceId = value; }
      }

      private int _requiredGems = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"requiredGems", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int requiredGems
      {
        get { return _requiredGems; }
        set { _requiredGems = value; }
      }

      private int _requiredFriends = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"requiredFriends", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int requiredFriends
      {
        get { return _requiredFriends; }
        set { _requiredFriends = value; }
      }

      /// <summary>
      /// An int, unlike the long times in the trade messages, so its values are limited to the
      /// 32-bit range.
      /// </summary>
      private int _maturityTime = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"maturityTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maturityTime
      {
        get { return _maturityTime; }
        set { _maturityTime = value; }
      }

      /// <summary>
      /// The only optional member. It is null by default and left out of the output, so code that
      /// reads it must check for null.
      /// </summary>
      private global::Belsavel.Currency.GameCurrencyAmountGroupMessage _currencyCost = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"currencyCost", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Currency.GameCurrencyAmountGroupMessage currencyCost
      {
        get { return _currencyCost; }
        set { _currencyCost = value; }
      }

    }

  }
}
