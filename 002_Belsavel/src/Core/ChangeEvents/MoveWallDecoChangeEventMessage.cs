/*
 * Records moving a wall decoration. Besides the generic header, it holds x and z alongside newX
 * and newZ, an itemId, and orientation alongside newOrientation, in fields 2 through 8. There is
 * no constructor, so a caller fills every field through setters. Any field left alone keeps its
 * default and is still written, since all of them are required.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MoveWallDecoChangeEventMessage")]
    public partial class MoveWallDecoChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// A fresh header, so ChangeEventMessage is non-null until a caller reassigns it.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      /// <summary>
      /// x/z and newX/newZ are separate fields, and nothing here compares them, so an event whose
      /// pairs are equal is stored as given.
      /// </summary>
      private int _x = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int x
      {
        get { return _x; }
        set { _x = value; }
      }

      private int _z = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int z
      {
        get { return _z; }
        set { _z = value; }
      }

      private int _newX = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"newX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int newX
      {
        get { return _newX; }
        set { _newX = value; }
      }

      private int _newZ = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"newZ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int newZ
      {
        get { return _newZ; }
        set { _newZ = value; }
      }

      private int _itemId = default(int);
      /// <summary>
      /// itemId is tag 6, after both coordinate pairs. The tag numbers, not the declaration order,
      /// fix the wire layout, so they must stay unchanged for already-encoded data to decode.
      /// </summary>
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      private global::Belsavel.CellBoard.WallOrientation _orientation = default(global::Belsavel.CellBoard.WallOrientation);
      /// <summary>
      /// Written with TwosComplement as its integer value, and starts at default(WallOrientation)
      /// until assigned.
      /// </summary>
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"orientation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::Belsavel.CellBoard.WallOrientation orientation
      {
        get { return _orientation; }
        set { _orientation = value; }
      }

      private global::Belsavel.CellBoard.WallOrientation _newOrientation = default(global::Belsavel.CellBoard.WallOrientation);
      /// <summary>
      /// Encoded the same way as orientation, at tag 8, and also required, so it is written even
      /// when never set.
      /// </summary>
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"newOrientation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::Belsavel.CellBoard.WallOrientation newOrientation
      {
        get { return _newOrientation; }
        set { _newOrientation = value; }
      }

    }

  }
}
