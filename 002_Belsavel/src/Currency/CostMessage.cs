/*
 * The price of something, as coin and favor amounts, an optional array of item parts and an
 * optional currency group, encoded at tags 1 to 4.
 */
namespace Belsavel
{
  namespace Currency
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CostMessage")]
    public partial class CostMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// coinCost and favorCost are required, so zero is written rather than omitted.
      /// </summary>
      private int _coinCost = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"coinCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int coinCost
      {
        get { return _coinCost; }
        set { _coinCost = value; }
      }

      private int _favorCost = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"favorCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int favorCost
      {
        get { return _favorCost; }
        set { _favorCost = value; }
      }

      /// <summary>
      /// Null by default. A null or empty array writes no tag-3 entries; otherwise each element
      /// goes out as its own entry.
      /// </summary>
      private global::Belsavel.Items.ItemPartMessage[] _items = null;
      [global::ProtoBuf.ProtoMember(3, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Items.ItemPartMessage[] items
      {
        get { return _items; }
        set { _items = value; }
      }

      /// <summary>
      /// An optional grouped currency cost, omitted while null, kept separate from the flat coin
      /// and favor values above.
      /// </summary>
      private global::Belsavel.Currency.GameCurrencyAmountGroupMessage _currencyAmountGroup = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"currencyAmountGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Currency.GameCurrencyAmountGroupMessage currencyAmountGroup
      {
        get { return _currencyAmountGroup; }
        set { _currencyAmountGroup = value; }
      }

    }

  }
}
