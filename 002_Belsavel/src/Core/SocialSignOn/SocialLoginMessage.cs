/*
 * Defines the social-login payload: a RequestMessage envelope, an optional LoginMessage, a
 * callResult string, three required identifiers and a new-account flag. It implements IAPIRequest,
 * and protobuf-net serializes its fields under tags 1 to 7. Optional reference fields are omitted
 * when null. The four required value fields are always written, even when they hold their
 * defaults.
 */
namespace Belsavel
{
  namespace Core.SocialSignOn
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SocialLoginMessage")]
    public partial class SocialLoginMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      /// <summary>
      /// Starts as a fresh instance rather than null, so tag 1 is written even if the caller never
      /// sets it. Assigning null drops it from the output.
      /// </summary>
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = new global::Belsavel.Core.API.RequestMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

      private global::Belsavel.Core.API.LoginMessage _loginMessage = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"loginMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.LoginMessage loginMessage
      {
        get { return _loginMessage; }
        set { _loginMessage = value; }
      }

      private string _callResult = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"callResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string callResult
      {
        get { return _callResult; }
        set { _callResult = value; }
      }

      /// <summary>
      /// TwosComplement stores the long as a plain varint, so a negative id would take ten bytes.
      /// IsRequired means zero is still written.
      /// </summary>
      private long _deviceId = default(long);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"deviceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long deviceId
      {
        get { return _deviceId; }
        set { _deviceId = value; }
      }

      private long _socialAccountId = default(long);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"socialAccountId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long socialAccountId
      {
        get { return _socialAccountId; }
        set { _socialAccountId = value; }
      }

      private long _socialUserId = default(long);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"socialUserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long socialUserId
      {
        get { return _socialUserId; }
        set { _socialUserId = value; }
      }

      /// <summary>
      /// Defaults to false and, being required, is always encoded.
      /// </summary>
      private bool _isNewSocialAccount = default(bool);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"isNewSocialAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isNewSocialAccount
      {
        get { return _isNewSocialAccount; }
        set { _isNewSocialAccount = value; }
      }

    }

  }
}
