/*
 * A per-user limit for one currency: a currency id and a long cap amount, required at tags 1 and
 * 2, gathered by UserGameCurrencyCapListMessage.
 */
namespace Belsavel
{
  namespace Currency
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserGameCurrencyCapMessage")]
    public partial class UserGameCurrencyCapMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Lets the message be built empty, since the two-argument constructor otherwise replaces
      /// C#'s implicit default.
      /// </summary>
      public UserGameCurrencyCapMessage()
      {
      }

      public UserGameCurrencyCapMessage(int currencyId, long capAmount)
      {
        this.currencyId = currencyId;
        this.capAmount = capAmount;
      }

      private int _currencyId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"currencyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int currencyId
      {
        get { return _currencyId; }
        set { _currencyId = value; }
      }

      /// <summary>
      /// A long, so caps beyond the int range fit. Zero is written because the field is required.
      /// </summary>
      private long _capAmount = default(long);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"capAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long capAmount
      {
        get { return _capAmount; }
        set { _capAmount = value; }
      }

    }

  }
}
