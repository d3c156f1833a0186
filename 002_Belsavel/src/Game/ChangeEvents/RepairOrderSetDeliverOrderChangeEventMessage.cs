/*
 * Records delivery of a repair order set order on one map cell. The cell id travels inside the
 * nested CellChangeEventMessage under tag 1 and the order itself under tag 2.
 */
namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RepairOrderSetDeliverOrderChangeEventMessage")]
    public partial class RepairOrderSetDeliverOrderChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.ICellChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _cellChangeEventMessage = new global::Belsavel.Core.ChangeEvents.CellChangeEventMessage { ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage() };
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cellChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
        set { _cellChangeEventMessage = value; }
      }

      /// <summary>
      /// This holds a UserRepairOrderSetOrderMessage rather than a stage message. It stays null,
      /// and so off the wire, until the constructor or setter fills it.
      /// </summary>
      private global::Belsavel.Game.UserRepairOrderSetOrderMessage _orderMessage = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"orderMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.UserRepairOrderSetOrderMessage orderMessage
      {
        get { return _orderMessage; }
        set { _orderMessage = value; }
      }

      public RepairOrderSetDeliverOrderChangeEventMessage() {}

      /// <summary>
      /// Both arguments are stored as given, with no check; a null orderMessage yields an event
      /// without tag 2.
      /// </summary>
      public RepairOrderSetDeliverOrderChangeEventMessage(ulong cellId, global::Belsavel.Game.UserRepairOrderSetOrderMessage orderMessage)
      {
        _cellChangeEventMessage.cellId = cellId;
        _orderMessage = orderMessage;
      }

      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        // Returns the base event nested in cellChangeEventMessage, not a separately serialized
        // member.
        get { return _cellChangeEventMessage.ChangeEventMessage; }
      }

      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage CellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
      }

    }

  }
}
