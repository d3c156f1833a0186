/*
 * Groups every wall as a repeated list of WallMessage entries in field 1, each nested together
 * with its optional decoration.
 */
namespace Belsavel
{
  namespace CellBoard
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WallFeatureMessage")]
    public partial class WallFeatureMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Created empty so callers can add walls at once; an empty list writes no field 1 entries.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.CellBoard.WallMessage> _walls = new global::System.Collections.Generic.List<global::Belsavel.CellBoard.WallMessage>();
      [global::ProtoBuf.ProtoMember(1, Name=@"walls", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.CellBoard.WallMessage> walls
      {
        get { return _walls; }
        set { _walls = value; }
      }

    }

  }
}
