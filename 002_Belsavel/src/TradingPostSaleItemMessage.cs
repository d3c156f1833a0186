/*
 * Defines a protobuf-net contract for a sale item plus seller details and a trading-post slot
 * index, as fields 1 to 5. The strings start as empty strings rather than null, and the nested
 * sale item starts as null. Only saleItem is marked IsRequired = false; the other four are marked
 * required.
 */
namespace Belsavel
{
  namespace Game.Trade
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TradingPostSaleItemMessage")]
    public partial class TradingPostSaleItemMessage
    {
      /// <summary>
      /// Optional nested message, field 1, null until it is set or read.
      /// </summary>
      private Belsavel.Game.Trade.SaleItemMessage _saleItem = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"saleItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public Belsavel.Game.Trade.SaleItemMessage saleItem
      {
        get { return _saleItem; }
        set { _saleItem = value; }
      }

      /// <summary>
      /// An empty string by default, so readers of this property never see null unless it is
      /// assigned null.
      /// </summary>
      private string _sellerFbuid = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sellerFbuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string sellerFbuid
      {
        get { return _sellerFbuid; }
        set { _sellerFbuid = value; }
      }

      private string _sellerName = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sellerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string sellerName
      {
        get { return _sellerName; }
        set { _sellerName = value; }
      }

      private string _sellerAvatar = "";
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"sellerAvatar", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string sellerAvatar
      {
        get { return _sellerAvatar; }
        set { _sellerAvatar = value; }
      }

      /// <summary>
      /// TwosComplement on an int means a plain varint on the wire, the same encoding the reader
      /// uses for field 5.
      /// </summary>
      private int _tradingPostSlotIndex = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"tradingPostSlotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int tradingPostSlotIndex
      {
        get { return _tradingPostSlotIndex; }
        set { _tradingPostSlotIndex = value; }
      }

    }

  }
}
