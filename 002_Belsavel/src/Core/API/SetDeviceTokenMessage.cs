/*
 * Builds a request that sends a device token string as field 2, after the shared header in field
 * 1. The header starts as a blocking one from its initializer.
 */
namespace Belsavel
{
  namespace Core.API
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SetDeviceTokenMessage")]
    public partial class SetDeviceTokenMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = new global::Belsavel.Core.API.RequestMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

      /// <summary>
      /// Null by default, so a message sent without assigning it leaves out field 2 entirely. The
      /// receiver then sees no token at all rather than an empty one.
      /// </summary>
      private string _deviceToken = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"deviceToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string deviceToken
      {
        get { return _deviceToken; }
        set { _deviceToken = value; }
      }

    }

  }
}
