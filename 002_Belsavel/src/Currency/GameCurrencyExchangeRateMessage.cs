/*
 * One exchange-rate row: for a currency id and a level, the favor exchange rate, each a required
 * int at tags 1 to 3. GameCurrencyExchangeRateList collects these rows.
 */
namespace Belsavel
{
  namespace Currency
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameCurrencyExchangeRateMessage")]
    public partial class GameCurrencyExchangeRateMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _currencyId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"currencyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int currencyId
      {
        get { return _currencyId; }
        set { _currencyId = value; }
      }

      /// <summary>
      /// Required, so level 0 is written explicitly.
      /// </summary>
      private int _level = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int level
      {
        get { return _level; }
        set { _level = value; }
      }

      /// <summary>
      /// An int rate with no scale applied in this message. Zero is still encoded because the field
      /// is required.
      /// </summary>
      private int _favorExchangeRate = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"favorExchangeRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int favorExchangeRate
      {
        get { return _favorExchangeRate; }
        set { _favorExchangeRate = value; }
      }

    }

  }
}
