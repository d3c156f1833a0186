/*
 * A sign-out request implementing IAPIRequest. It has a RequestMessage envelope at tag 1 and a
 * string-to-string socialIds map at tag 2, the same shape as SocialUserProfileRequestMessage.
 */
namespace Belsavel
{
  namespace Core.SocialSignOn
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SocialSignOutMessage")]
    public partial class SocialSignOutMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      /// <summary>
      /// Pre-created, so the envelope is present in every encoding unless it is set to null.
      /// </summary>
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = new global::Belsavel.Core.API.RequestMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

      /// <summary>
      /// Null by default, and no socialIds field is sent until a map is assigned.
      /// </summary>
      private global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage _socialIds = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"socialIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage socialIds
      {
        get { return _socialIds; }
        set { _socialIds = value; }
      }

    }

  }
}
