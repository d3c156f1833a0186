/*
 * One item listed for sale: the seller profile, optional buyer details, item id and quantity,
 * price, two times, slot position, a flag and a digest. SideShopMessage holds a list of these, and
 * TradingPostSaleItemMessage pairs one with a trading post slot index. Optional string fields are
 * left out when null, while every numeric field is marked required and so is written even when it
 * is zero.
 */
namespace Belsavel
{
  namespace Game.Trade
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SaleItemMessage")]
    public partial class SaleItemMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string _profileId = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"profileId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string profileId
      {
        get { return _profileId; }
        set { _profileId = value; }
      }

      /// <summary>
      /// Buyer fields 2 to 5 stay null until set, because neither constructor assigns them, and
      /// null means they are absent from the output.
      /// </summary>
      private string _buyerId = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buyerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string buyerId
      {
        get { return _buyerId; }
        set { _buyerId = value; }
      }

      private string _buyerName = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buyerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string buyerName
      {
        get { return _buyerName; }
        set { _buyerName = value; }
      }

      private string _buyerFbuid = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buyerFbuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string buyerFbuid
      {
        get { return _buyerFbuid; }
        set { _buyerFbuid = value; }
      }

      private string _buyerAvatar = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buyerAvatar", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string buyerAvatar
      {
        get { return _buyerAvatar; }
        set { _buyerAvatar = value; }
      }

      /// <summary>
      /// TwosComplement is plain varint encoding: small non-negative values take few bytes, while a
      /// negative int takes ten bytes on the wire.
      /// </summary>
      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      private int _itemQuantity = default(int);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"itemQuantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemQuantity
      {
        get { return _itemQuantity; }
        set { _itemQuantity = value; }
      }

      private int _price = default(int);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int price
      {
        get { return _price; }
        set { _price = value; }
      }

      /// <summary>
      /// Stored as a long. The constructor sets this time, while scheduledSoldTime stays 0 until it
      /// is assigned.
      /// </summary>
      private long _startTime = default(long);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long startTime
      {
        get { return _startTime; }
        set { _startTime = value; }
      }

      private long _scheduledSoldTime = default(long);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"scheduledSoldTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long scheduledSoldTime
      {
        get { return _scheduledSoldTime; }
        set { _scheduledSoldTime = value; }
      }

      private int _slotIndex = default(int);
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"slotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int slotIndex
      {
        get { return _slotIndex; }
        set { _slotIndex = value; }
      }

      /// <summary>
      /// Required like the other ints, so 0 is written explicitly when no flag is set.
      /// </summary>
      private int _flag = default(int);
      [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int flag
      {
        get { return _flag; }
        set { _flag = value; }
      }

      private string _digest = null;
      [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"digest", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string digest
      {
        get { return _digest; }
        set { _digest = value; }
      }

      public SaleItemMessage() {}

      /// <summary>
      /// Sets the listing's own data and leaves the buyer fields, scheduledSoldTime, flag and
      /// digest at null or 0. Example: new SaleItemMessage("p1", 12, 3, 50, 0, t) writes tags 1, 6,
      /// 7, 8, 9 and 11 with those values, writes tags 10 and 12 as 0, and omits tags 2 to 5 and
      /// 13.
      /// </summary>
      public SaleItemMessage(string profileId, int itemId, int itemQuantity, int price, int slotIndex, long startTime)
      {
        _profileId = profileId;
        _itemId = itemId;
        _itemQuantity = itemQuantity;
        _price = price;
        _slotIndex = slotIndex;
        _startTime = startTime;
      }

    }

  }
}
