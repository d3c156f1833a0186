/*
 * Wraps a shared DecorationNodeMessage under protobuf-net tag 1 so the class can satisfy
 * IDecorationNodeMessage; the serialized _baseDecorationNodeMessage setter and the read-only
 * BaseDecorationNode getter use the same field, which stays null when tag 1 is absent.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppDecorationNodeMessage")]
    public partial class AppDecorationNodeMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.DecorationNodes.IDecorationNodeMessage
    {
      private global::Belsavel.DecorationNodes.DecorationNodeMessage __baseDecorationNodeMessage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"baseDecorationNodeMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.DecorationNodes.DecorationNodeMessage _baseDecorationNodeMessage
      {
        get { return __baseDecorationNodeMessage; }
        set { __baseDecorationNodeMessage = value; }
      }

      public global::Belsavel.DecorationNodes.DecorationNodeMessage BaseDecorationNode
      {
        get { return __baseDecorationNodeMessage; }
      }

    }

  }
}
