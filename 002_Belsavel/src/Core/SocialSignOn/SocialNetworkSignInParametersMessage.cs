/*
 * Groups sign-in parameters by social network. Only a Facebook slot, at tag 1, is defined here,
 * and it is left out of the encoding while null.
 */
namespace Belsavel
{
  namespace Core.SocialSignOn
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SocialNetworkSignInParametersMessage")]
    public partial class SocialNetworkSignInParametersMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Null by default, so callers must create the nested message before setting its fields.
      /// </summary>
      private global::Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage _facebook = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"facebook", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage facebook
      {
        get { return _facebook; }
        set { _facebook = value; }
      }

    }

  }
}
