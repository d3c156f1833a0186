/*
 * Records a change event that discards the item in one sale slot; its only payload is the slot
 * index, alongside a change-event header created by a field initializer.
 */
namespace Belsavel
{
  namespace Game.Trade.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DiscardSaleItemChangeEventMessage")]
    public partial class DiscardSaleItemChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _slotIndex = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"slotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int slotIndex
      {
        get { return _slotIndex; }
        set { _slotIndex = value; }
      }

      /// <summary>
      /// Leaves slotIndex at 0, which on the wire cannot be told apart from a deliberate discard of
      /// slot 0.
      /// </summary>
      public DiscardSaleItemChangeEventMessage() {}

      /// <summary>
      /// No range check; any int is accepted as the slot.
      /// </summary>
      public DiscardSaleItemChangeEventMessage(int slotIndex)
      {
        _slotIndex = slotIndex;
      }

    }

  }
}
