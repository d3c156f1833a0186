/*
 * Groups four optional AppRequestInfoGroupMessage entries under tags 1 to 4, one each for gift
 * send, gift accept, help accept and help send. Each starts null and is written only when set, so
 * a reader must handle any subset being present. FacebookUserInfoMessage uses the same names and
 * tags, but its entries are AppRequestInfoMessage rather than the group type.
 */
namespace Belsavel
{
  namespace Social
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppRequestUserInfoMessage")]
    public partial class AppRequestUserInfoMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Null until set; a group holds an account entry plus an int-keyed map, so it nests one
      /// level deeper than a single info entry.
      /// </summary>
      private global::Belsavel.Social.AppRequestInfoGroupMessage _giftSendInfo = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"giftSendInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Social.AppRequestInfoGroupMessage giftSendInfo
      {
        get { return _giftSendInfo; }
        set { _giftSendInfo = value; }
      }

      private global::Belsavel.Social.AppRequestInfoGroupMessage _giftAcceptInfo = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"giftAcceptInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Social.AppRequestInfoGroupMessage giftAcceptInfo
      {
        get { return _giftAcceptInfo; }
        set { _giftAcceptInfo = value; }
      }

      /// <summary>
      /// Tag 3 is the accept side and tag 4 the send side, the reverse of the gift order in tags 1
      /// and 2. Keep the tags unchanged if the members are reordered.
      /// </summary>
      private global::Belsavel.Social.AppRequestInfoGroupMessage _askForHelpAcceptInfo = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"askForHelpAcceptInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Social.AppRequestInfoGroupMessage askForHelpAcceptInfo
      {
        get { return _askForHelpAcceptInfo; }
        set { _askForHelpAcceptInfo = value; }
      }

      private global::Belsavel.Social.AppRequestInfoGroupMessage _askForHelpSendInfo = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"askForHelpSendInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Social.AppRequestInfoGroupMessage askForHelpSendInfo
      {
        get { return _askForHelpSendInfo; }
        set { _askForHelpSendInfo = value; }
      }

    }

  }
}
