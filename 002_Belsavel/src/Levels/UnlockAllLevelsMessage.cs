/*
 * An API request whose only payload is the shared RequestMessage envelope in field 1. The envelope
 * starts null and stays off the wire until a caller assigns it.
 */
namespace Belsavel
{
  namespace Levels
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnlockAllLevelsMessage")]
    public partial class UnlockAllLevelsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

    }

  }
}
