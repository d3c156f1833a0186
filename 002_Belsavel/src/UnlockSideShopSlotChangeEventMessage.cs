/*
 * Defines a protobuf-net contract that pairs an optional nested change event with two int values,
 * cost and slotQuantity.
 */
namespace Belsavel
{
  namespace Game.Trade.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnlockSideShopSlotChangeEventMessage")]
    public partial class UnlockSideShopSlotChangeEventMessage
    {
      /// <summary>
      /// Optional nested change event, field 1, null until it is set or read; when it is null the
      /// writer omits the field.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      /// <summary>
      /// cost and slotQuantity are required plain-varint ints that start at 0; they are always
      /// written, and any int value is kept as is.
      /// </summary>
      private int _cost = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int cost
      {
        get { return _cost; }
        set { _cost = value; }
      }

      private int _slotQuantity = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"slotQuantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int slotQuantity
      {
        get { return _slotQuantity; }
        set { _slotQuantity = value; }
      }

    }

  }
}
