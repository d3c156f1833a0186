/*
 * Records an item being taken out of the slots on one cell, identified by the wrapped cell id and
 * an int item id.
 */
namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ContainerRemoveItemFromSlotsChangeEventMessage")]
    public partial class ContainerRemoveItemFromSlotsChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.ICellChangeEvent
    {
      /// <summary>
      /// Pre-built with a nested base message, so the pass-through ChangeEventMessage property
      /// works on a freshly constructed event.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _cellChangeEventMessage = new global::Belsavel.Core.ChangeEvents.CellChangeEventMessage { ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage() };
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cellChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
        set { _cellChangeEventMessage = value; }
      }

      private int _removedItemId = default(int);
      /// <summary>
      /// An int rather than a ulong like the cell id; required, so item 0 is still written.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"removedItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int removedItemId
      {
        get { return _removedItemId; }
        set { _removedItemId = value; }
      }

      public ContainerRemoveItemFromSlotsChangeEventMessage() {}

      /// <summary>
      /// Sets the cell id on the existing wrapper and stores the item id; the base message keeps
      /// its defaults.
      /// </summary>
      public ContainerRemoveItemFromSlotsChangeEventMessage(ulong cellId, int removedItemId)
      {
        _cellChangeEventMessage.cellId = cellId;
        _removedItemId = removedItemId;
      }

      /// <summary>
      /// Both properties read the current wrapper, so a wrapper replaced through the setter changes
      /// them, and a null one makes this property throw.
      /// </summary>
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _cellChangeEventMessage.ChangeEventMessage; }
      }

      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage CellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
      }

    }

  }
}
