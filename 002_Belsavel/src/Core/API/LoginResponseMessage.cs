/*
 * Carries one optional string-to-string dictionary under field 1. It stays null unless the sender
 * sets it, so readers must check for null before using it.
 */
namespace Belsavel
{
  namespace Core.API
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginResponseMessage")]
    public partial class LoginResponseMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage _socialIdsWithSocialAccount = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"socialIdsWithSocialAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage socialIdsWithSocialAccount
      {
        get { return _socialIdsWithSocialAccount; }
        set { _socialIdsWithSocialAccount = value; }
      }

    }

  }
}
