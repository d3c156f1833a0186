/*
 * Describes a tile by a single required int type at tag 1; a new tile has type 0, and that 0 is
 * still written.
 */
namespace Belsavel
{
  namespace Puzzle
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TileMessage")]
    public partial class TileMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _type = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int type
      {
        get { return _type; }
        set { _type = value; }
      }

    }

  }
}
