/*
 * A currency id paired with a long amount, both required at tags 1 and 2. It is used for the
 * entries of amount groups and of user currency lists.
 */
namespace Belsavel
{
  namespace Currency
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameCurrencyAmountMessage")]
    public partial class GameCurrencyAmountMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Needed alongside the two-argument constructor, so an instance can be created with both
      /// fields at zero.
      /// </summary>
      public GameCurrencyAmountMessage()
      {
      }

      public GameCurrencyAmountMessage(int currencyId, long amount)
      {
        this.currencyId = currencyId;
        this.amount = amount;
      }

      private int _currencyId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"currencyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int currencyId
      {
        get { return _currencyId; }
        set { _currencyId = value; }
      }

      /// <summary>
      /// Stored as a long, and written even when zero.
      /// </summary>
      private long _amount = default(long);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long amount
      {
        get { return _amount; }
        set { _amount = value; }
      }

    }

  }
}
