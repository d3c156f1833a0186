/*
 * A request implementing IAPIRequest that sends a social profile as one optional string at tag 2,
 * alongside the RequestMessage envelope at tag 1.
 */
namespace Belsavel
{
  namespace Core.SocialSignOn
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdateSocialProfileMessage")]
    public partial class UpdateSocialProfileMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      /// <summary>
      /// Created up front, so every request carries the envelope unless it is replaced with null.
      /// </summary>
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = new global::Belsavel.Core.API.RequestMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

      /// <summary>
      /// Null by default, and then it is not encoded.
      /// </summary>
      private string _socialProfile = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"socialProfile", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string socialProfile
      {
        get { return _socialProfile; }
        set { _socialProfile = value; }
      }

    }

  }
}
