namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ContainerRemoveItemFromSlotsChangeEventMessage")]
    public partial class ContainerRemoveItemFromSlotsChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _cellChangeEventMessage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cellChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
        set { _cellChangeEventMessage = value; }
      }

      private int _removedItemId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"removedItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int removedItemId
      {
        get { return _removedItemId; }
        set { _removedItemId = value; }
      }

    }

  }
}
