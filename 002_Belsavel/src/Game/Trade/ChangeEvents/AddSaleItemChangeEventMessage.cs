/*
 * Records a change event that puts an item up for sale in a slot at a price, with the usual
 * change-event header created by a field initializer. The convenience constructor flattens the
 * item into two ints and builds the nested quantity message itself.
 */
namespace Belsavel
{
  namespace Game.Trade.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AddSaleItemChangeEventMessage")]
    public partial class AddSaleItemChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      /// <summary>
      /// Null after the parameterless constructor, in which case it is not written at all; only the
      /// four-argument constructor fills it.
      /// </summary>
      private global::Belsavel.Items.ItemQuantityMessage _itemQuantity = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemQuantity", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Items.ItemQuantityMessage itemQuantity
      {
        get { return _itemQuantity; }
        set { _itemQuantity = value; }
      }

      private int _slotIndex = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"slotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int slotIndex
      {
        get { return _slotIndex; }
        set { _slotIndex = value; }
      }

      private int _price = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int price
      {
        get { return _price; }
        set { _price = value; }
      }

      public AddSaleItemChangeEventMessage() {}

      /// <summary>
      /// The itemQuantity parameter is the int count, not the message of the same name; for example
      /// (12, 5, 0, 300) yields item 12, quantity 5, slot 0, price 300.
      /// </summary>
      public AddSaleItemChangeEventMessage(int itemId, int itemQuantity, int slotIndex, int price)
      {
        _itemQuantity = new global::Belsavel.Items.ItemQuantityMessage();
        _itemQuantity.itemId = itemId;
        _itemQuantity.quantity = itemQuantity;
        _slotIndex = slotIndex;
        _price = price;
      }

    }

  }
}
