/*
 * The profile reply, pairing a required autoSelect flag at tag 1 with an optional profile at tag
 * 2, typed as SelfDescribingProtobufMessage.
 */
namespace Belsavel
{
  namespace Core.SocialSignOn
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SocialUserProfileResponseMessage")]
    public partial class SocialUserProfileResponseMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Required, so a false value is still written.
      /// </summary>
      private bool _autoSelect = default(bool);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"autoSelect", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool autoSelect
      {
        get { return _autoSelect; }
        set { _autoSelect = value; }
      }

      /// <summary>
      /// Stays null when tag 2 is absent, so readers must test it before use.
      /// </summary>
      private global::Belsavel.Core.Protobuf.SelfDescribingProtobufMessage _socialUserProfile = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"socialUserProfile", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.SelfDescribingProtobufMessage socialUserProfile
      {
        get { return _socialUserProfile; }
        set { _socialUserProfile = value; }
      }

    }

  }
}
