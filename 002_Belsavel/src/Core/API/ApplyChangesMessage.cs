/*
 * Sends an API request whose only content is the shared RequestMessage in field 1. The field
 * initializer creates it, so a new instance is ready to send and the field is always written.
 */
namespace Belsavel
{
  namespace Core.API
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ApplyChangesMessage")]
    public partial class ApplyChangesMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = new global::Belsavel.Core.API.RequestMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

    }

  }
}
