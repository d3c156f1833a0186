/*
 * Records a change event for buying an item from a sale slot: a user profile id, the item and its
 * quantity, the price, two 64-bit times, two slot indices, an int flag and a digest string, all
 * behind a change-event header made by a field initializer. The full constructor copies every
 * argument into its field and builds the nested item quantity message from two ints.
 */
namespace Belsavel
{
  namespace Game.Trade.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuySaleItemChangeEventMessage")]
    public partial class BuySaleItemChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private string _userProfileId = null;
      /// <summary>
      /// Optional and null after the parameterless constructor, in which case protobuf-net omits
      /// it; the same holds for itemQuantity and digest.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userProfileId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string userProfileId
      {
        get { return _userProfileId; }
        set { _userProfileId = value; }
      }

      private global::Belsavel.Items.ItemQuantityMessage _itemQuantity = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemQuantity", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Items.ItemQuantityMessage itemQuantity
      {
        get { return _itemQuantity; }
        set { _itemQuantity = value; }
      }

      private int _price = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int price
      {
        get { return _price; }
        set { _price = value; }
      }

      /// <summary>
      /// Both times are longs in varint encoding; no unit, epoch or ordering between startTime and
      /// scheduledSoldTime is enforced here.
      /// </summary>
      private long _startTime = default(long);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long startTime
      {
        get { return _startTime; }
        set { _startTime = value; }
      }

      private long _scheduledSoldTime = default(long);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"scheduledSoldTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long scheduledSoldTime
      {
        get { return _scheduledSoldTime; }
        set { _scheduledSoldTime = value; }
      }

      private int _slotIndex = default(int);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"slotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int slotIndex
      {
        get { return _slotIndex; }
        set { _slotIndex = value; }
      }

      /// <summary>
      /// Stored and sent as an opaque int; this class gives its bits no meaning.
      /// </summary>
      private int _flag = default(int);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int flag
      {
        get { return _flag; }
        set { _flag = value; }
      }

      private string _digest = null;
      [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"digest", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string digest
      {
        get { return _digest; }
        set { _digest = value; }
      }

      /// <summary>
      /// Kept at tag 10, apart from slotIndex at tag 7; the two are separate indices and neither is
      /// derived from the other in this class.
      /// </summary>
      private int _tradingPostSlotIndex = default(int);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"tradingPostSlotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int tradingPostSlotIndex
      {
        get { return _tradingPostSlotIndex; }
        set { _tradingPostSlotIndex = value; }
      }

      public BuySaleItemChangeEventMessage() {}

      /// <summary>
      /// Argument order matters and the compiler will not guard it: price, slotIndex, flag and
      /// tradingPostSlotIndex are all ints, and startTime and scheduledSoldTime are both longs, so
      /// swapping two of them compiles and silently stores the wrong values.
      /// </summary>
      public BuySaleItemChangeEventMessage(string userProfileId, int itemId, int itemQuantity, int price, long startTime, long scheduledSoldTime, int slotIndex, int flag, string digest, int tradingPostSlotIndex)
      {
        _userProfileId = userProfileId;
        // A fresh quantity message is made on every call, so no two events share one.
        _itemQuantity = new global::Belsavel.Items.ItemQuantityMessage();
        _itemQuantity.itemId = itemId;
        _itemQuantity.quantity = itemQuantity;
        _price = price;
        _startTime = startTime;
        _scheduledSoldTime = scheduledSoldTime;
        _slotIndex = slotIndex;
        _flag = flag;
        _digest = digest;
        _tradingPostSlotIndex = tradingPostSlotIndex;
      }

    }

  }
}
