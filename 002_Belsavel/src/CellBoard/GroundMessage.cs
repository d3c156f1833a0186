/*
 * Wraps the whole ground as a repeated list of GroundBlockMessage entries under field 1, each
 * written as a nested length-delimited message.
 */
namespace Belsavel
{
  namespace CellBoard
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroundMessage")]
    public partial class GroundMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Initialised empty, so an instance with no blocks writes no field 1 data and reads back as
      /// an empty list rather than null.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.CellBoard.GroundBlockMessage> _groundBlocks = new global::System.Collections.Generic.List<global::Belsavel.CellBoard.GroundBlockMessage>();
      [global::ProtoBuf.ProtoMember(1, Name=@"groundBlocks", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.CellBoard.GroundBlockMessage> groundBlocks
      {
        get { return _groundBlocks; }
        set { _groundBlocks = value; }
      }

    }

  }
}
