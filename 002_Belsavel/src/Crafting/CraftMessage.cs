/*
 * Describes one craft recipe for serialization: its id, the product it yields, the parts it
 * consumes, display text, level gates, a release window, costs and lock flags. Fields map to
 * protobuf tags 1 to 17. Scalar and string fields are required and always written. The product and
 * the two currency cost groups are optional and omitted when null, and parts is a repeated field.
 * BaseCraft returns the instance itself to satisfy ICraftMessage, and it never reaches the wire.
 */
namespace Belsavel
{
  namespace Crafting
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CraftMessage")]
    public partial class CraftMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Crafting.ICraftMessage
    {
      /// <summary>
      /// A required TwosComplement int, encoded as a plain varint. A negative id would cost ten
      /// bytes, and zero is still written.
      /// </summary>
      private int _craftId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"craftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int craftId
      {
        get { return _craftId; }
        set { _craftId = value; }
      }

      /// <summary>
      /// An optional nested message that stays null, and is omitted, when no product has been set.
      /// </summary>
      private global::Belsavel.Crafting.CraftProductMessage _product = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"product", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Crafting.CraftProductMessage product
      {
        get { return _product; }
        set { _product = value; }
      }

      /// <summary>
      /// Created empty, so callers can add parts without a null check. Each element is written as a
      /// separate tag-3 entry, and an empty list writes nothing, so an empty list and a missing one
      /// decode alike.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.Crafting.CraftPartMessage> _parts = new global::System.Collections.Generic.List<global::Belsavel.Crafting.CraftPartMessage>();
      [global::ProtoBuf.ProtoMember(3, Name=@"parts", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Crafting.CraftPartMessage> parts
      {
        get { return _parts; }
        set { _parts = value; }
      }

      /// <summary>
      /// Starts as an empty string rather than null, so the required field has a value to encode.
      /// </summary>
      private string _name = "";
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }

      private string _detail = "";
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"detail", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string detail
      {
        get { return _detail; }
        set { _detail = value; }
      }

      /// <summary>
      /// Like the other required ints through favorCost, this is written even when zero because
      /// IsRequired is set.
      /// </summary>
      private int _minLevel = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"minLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minLevel
      {
        get { return _minLevel; }
        set { _minLevel = value; }
      }

      private int _maturity = default(int);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"maturity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maturity
      {
        get { return _maturity; }
        set { _maturity = value; }
      }

      private int _fertilizeCost = default(int);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"fertilizeCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int fertilizeCost
      {
        get { return _fertilizeCost; }
        set { _fertilizeCost = value; }
      }

      /// <summary>
      /// cost and favorCost sit beside the optional currencyCostGroupMessage at tag 16, so a recipe
      /// can carry both flat amounts and a grouped currency cost.
      /// </summary>
      private int _cost = default(int);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int cost
      {
        get { return _cost; }
        set { _cost = value; }
      }

      private int _favorCost = default(int);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"favorCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int favorCost
      {
        get { return _favorCost; }
        set { _favorCost = value; }
      }

      /// <summary>
      /// The release start and end, at tags 11 and 12, are TwosComplement longs. This message
      /// attaches no unit to them, and their zero defaults are still written.
      /// </summary>
      private long _releaseStartTime = default(long);
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"releaseStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long releaseStartTime
      {
        get { return _releaseStartTime; }
        set { _releaseStartTime = value; }
      }

      private long _releaseEndTime = default(long);
      [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"releaseEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long releaseEndTime
      {
        get { return _releaseEndTime; }
        set { _releaseEndTime = value; }
      }

      /// <summary>
      /// A required flag, false by default. It is written whether or not the release window fields
      /// are set.
      /// </summary>
      private bool _isLimitedTimeCraft = default(bool);
      [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"isLimitedTimeCraft", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isLimitedTimeCraft
      {
        get { return _isLimitedTimeCraft; }
        set { _isLimitedTimeCraft = value; }
      }

      private int _minVisibleLevel = default(int);
      [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"minVisibleLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minVisibleLevel
      {
        get { return _minVisibleLevel; }
        set { _minVisibleLevel = value; }
      }

      private bool _lockedByTask = default(bool);
      [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"lockedByTask", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool lockedByTask
      {
        get { return _lockedByTask; }
        set { _lockedByTask = value; }
      }

      /// <summary>
      /// An optional group of currency amounts for the craft cost, left out of the encoding while
      /// null.
      /// </summary>
      private global::Belsavel.Currency.GameCurrencyAmountGroupMessage _currencyCostGroupMessage = null;
      [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"currencyCostGroupMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Currency.GameCurrencyAmountGroupMessage currencyCostGroupMessage
      {
        get { return _currencyCostGroupMessage; }
        set { _currencyCostGroupMessage = value; }
      }

      /// <summary>
      /// The same type as tag 16 but a separate field for the fertilize cost, parallel to the
      /// fertilizeCost int at tag 8.
      /// </summary>
      private global::Belsavel.Currency.GameCurrencyAmountGroupMessage _fertilizeCurrencyCostGroupMessage = null;
      [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"fertilizeCurrencyCostGroupMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Currency.GameCurrencyAmountGroupMessage fertilizeCurrencyCostGroupMessage
      {
        get { return _fertilizeCurrencyCostGroupMessage; }
        set { _fertilizeCurrencyCostGroupMessage = value; }
      }

      /// <summary>
      /// Returns this instance, so code holding an ICraftMessage can reach the concrete
      /// CraftMessage. It has no ProtoMember attribute, so it is not serialized and cannot recurse
      /// during encoding.
      /// </summary>
      public global::Belsavel.Crafting.CraftMessage BaseCraft
      {
        get { return this; }
      }

    }

  }
}
