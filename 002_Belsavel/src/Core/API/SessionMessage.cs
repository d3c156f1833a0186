/*
 * Holds one optional string token as protobuf field 1. It is null until set or decoded, and a null
 * token is not written at all.
 */
namespace Belsavel
{
  namespace Core.API
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SessionMessage")]
    public partial class SessionMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string _token = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string token
      {
        get { return _token; }
        set { _token = value; }
      }

    }

  }
}
