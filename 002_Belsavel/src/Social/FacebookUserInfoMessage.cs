/*
 * Holds per-user app request data for four request kinds, each an optional AppRequestInfoMessage
 * under tags 1 to 4, plus a required long under tag 100. The four entries start null and are
 * written only when set, while hudButtonDismissTime is always written. Tags 5 to 99 are unused in
 * this contract.
 */
namespace Belsavel
{
  namespace Social
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FacebookUserInfoMessage")]
    public partial class FacebookUserInfoMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Null until set; a reader sees null for any kind the sender left out.
      /// </summary>
      private global::Belsavel.Social.AppRequestInfoMessage _giftSendInfo = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"giftSendInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Social.AppRequestInfoMessage giftSendInfo
      {
        get { return _giftSendInfo; }
        set { _giftSendInfo = value; }
      }

      private global::Belsavel.Social.AppRequestInfoMessage _giftAcceptInfo = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"giftAcceptInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Social.AppRequestInfoMessage giftAcceptInfo
      {
        get { return _giftAcceptInfo; }
        set { _giftAcceptInfo = value; }
      }

      /// <summary>
      /// Accept comes before send here, the same order as the group-based user info type; tags, not
      /// declaration order, decide what lands where.
      /// </summary>
      private global::Belsavel.Social.AppRequestInfoMessage _askForHelpAcceptInfo = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"askForHelpAcceptInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Social.AppRequestInfoMessage askForHelpAcceptInfo
      {
        get { return _askForHelpAcceptInfo; }
        set { _askForHelpAcceptInfo = value; }
      }

      private global::Belsavel.Social.AppRequestInfoMessage _askForHelpSendInfo = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"askForHelpSendInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Social.AppRequestInfoMessage askForHelpSendInfo
      {
        get { return _askForHelpSendInfo; }
        set { _askForHelpSendInfo = value; }
      }

      /// <summary>
      /// Tag 100 needs a two-byte field key: 100 shifted left three bits is 800, which takes two
      /// varint bytes, so even a zero value costs three bytes in total.
      /// </summary>
      private long _hudButtonDismissTime = default(long);
      [global::ProtoBuf.ProtoMember(100, IsRequired = true, Name=@"hudButtonDismissTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long hudButtonDismissTime
      {
        get { return _hudButtonDismissTime; }
        set { _hudButtonDismissTime = value; }
      }

    }

  }
}
