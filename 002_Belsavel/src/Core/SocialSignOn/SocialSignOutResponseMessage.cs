/*
 * The sign-out reply, carrying a single required flag, userReloaded, at tag 1.
 */
namespace Belsavel
{
  namespace Core.SocialSignOn
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SocialSignOutResponseMessage")]
    public partial class SocialSignOutResponseMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Required, so even the default false is written explicitly rather than omitted.
      /// </summary>
      private bool _userReloaded = default(bool);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userReloaded", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool userReloaded
      {
        get { return _userReloaded; }
        set { _userReloaded = value; }
      }

    }

  }
}
