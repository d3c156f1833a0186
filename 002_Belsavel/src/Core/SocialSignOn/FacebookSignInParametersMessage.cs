/*
 * Carries the Facebook-specific sign-in values as four optional string fields, each serialized
 * under a fixed tag and omitted when null. SocialNetworkSignInParametersMessage nests it as its
 * facebook field.
 */
namespace Belsavel
{
  namespace Core.SocialSignOn
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FacebookSignInParametersMessage")]
    public partial class FacebookSignInParametersMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// All four fields start null, so an unset field is left out of the encoded message rather
      /// than sent as an empty string.
      /// </summary>
      private string _fbuid = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fbuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string fbuid
      {
        get { return _fbuid; }
        set { _fbuid = value; }
      }

      private string _fbProfile = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fbProfile", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string fbProfile
      {
        get { return _fbProfile; }
        set { _fbProfile = value; }
      }

      /// <summary>
      /// Tag 3 here. Tags 1 to 4 must stay unchanged so that messages already encoded by peers
      /// still decode.
      /// </summary>
      private string _facebookAccessToken = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"facebookAccessToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string facebookAccessToken
      {
        get { return _facebookAccessToken; }
        set { _facebookAccessToken = value; }
      }

      private string _appRequests = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"appRequests", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string appRequests
      {
        get { return _appRequests; }
        set { _appRequests = value; }
      }

    }

  }
}
