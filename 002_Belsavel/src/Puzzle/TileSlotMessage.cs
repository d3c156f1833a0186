/*
 * Places a tile at integer grid coordinates x and y, with the tile itself held as an optional
 * object at tag 3.
 */
namespace Belsavel
{
  namespace Puzzle
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TileSlotMessage")]
    public partial class TileSlotMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Coordinates are varints, so a negative x or y takes ten bytes on the wire.
      /// </summary>
      private int _x = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int x
      {
        get { return _x; }
        set { _x = value; }
      }

      private int _y = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int y
      {
        get { return _y; }
        set { _y = value; }
      }

      /// <summary>
      /// Null by default, and a null value is left out when writing.
      /// </summary>
      private object _tile = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tile", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public object tile
      {
        get { return _tile; }
        set { _tile = value; }
      }

    }

  }
}
