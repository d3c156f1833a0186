/*
 * Records an item placed on a cell: target X and Z coordinates, a rotation and an item id, all
 * required varint fields. Unlike the plain events, it nests the shared ChangeEventMessage one
 * level deeper, inside a CellChangeEventMessage. It exposes both layers through read-only
 * properties to satisfy the ICellChangeEvent interface.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AddCellChangeEventMessage")]
    public partial class AddCellChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.ICellChangeEvent
    {
      /// <summary>
      /// Initialized with both layers present, so ChangeEventMessage can be read on a fresh
      /// instance without a null check. Setting this to null makes that getter throw
      /// NullReferenceException.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _cellChangeEventMessage = new global::Belsavel.Core.ChangeEvents.CellChangeEventMessage { ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage() };
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cellChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
        set { _cellChangeEventMessage = value; }
      }

      private int _targetX = default(int);
      /// <summary>
      /// TwosComplement encodes ints as plain varints, so a negative coordinate takes ten bytes on
      /// the wire. Zero is still written because the field is required.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"targetX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int targetX
      {
        get { return _targetX; }
        set { _targetX = value; }
      }

      private int _targetZ = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"targetZ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int targetZ
      {
        get { return _targetZ; }
        set { _targetZ = value; }
      }

      private int _targetRotation = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"targetRotation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int targetRotation
      {
        get { return _targetRotation; }
        set { _targetRotation = value; }
      }

      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      /// <summary>
      /// Neither read-only property has a ProtoMember tag, so protobuf-net ignores them. They only
      /// reach into the tag-1 object and always reflect whatever cellChangeEventMessage currently
      /// holds.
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
