/*
 * Describes one rectangular block of ground for an expansion as a protobuf-net contract: five
 * required ints that place and size the block, then a repeated int list. GroundMessage carries a
 * list of these blocks, so each block ends up as one nested entry in that message's field 1.
 */
namespace Belsavel
{
  namespace CellBoard
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroundBlockMessage")]
    public partial class GroundBlockMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _expansionId = default(int);
      /// <summary>
      /// Required, so protobuf-net writes it even when it is 0. TwosComplement stores ints as plain
      /// varints, so a negative id costs ten bytes on the wire.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"expansionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int expansionId
      {
        get { return _expansionId; }
        set { _expansionId = value; }
      }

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

      private int _width = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"width", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int width
      {
        get { return _width; }
        set { _width = value; }
      }

      private int _height = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"height", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int height
      {
        get { return _height; }
        set { _height = value; }
      }

      /// <summary>
      /// Starts as an empty list, so callers can add tiles without a null check. protobuf-net
      /// writes one entry per element and nothing for an empty list, and when reading it adds to
      /// this same list.
      /// </summary>
      private global::System.Collections.Generic.List<int> _groundTiles = new global::System.Collections.Generic.List<int>();
      [global::ProtoBuf.ProtoMember(6, Name=@"groundTiles", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> groundTiles
      {
        get { return _groundTiles; }
        set { _groundTiles = value; }
      }

    }

  }
}
