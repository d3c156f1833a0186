/*
 * Defines an announcement notice: an optional shared DisplayNoticeMessage header, a text body and
 * a background image address, plus the controller class name it reports through INoticeMessage.
 * The name is a fixed literal with no ProtoMember, so it is never serialized and is the same for
 * every instance.
 */
namespace Belsavel
{
  namespace DisplayNotice
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AnnouncementNoticeMessage")]
    public partial class AnnouncementNoticeMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.DisplayNotice.INoticeMessage
    {
      /// <summary>
      /// Null by default and optional, so a notice can arrive without a header; callers must check
      /// before reading it.
      /// </summary>
      private global::Belsavel.DisplayNotice.DisplayNoticeMessage _displayNotice = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"displayNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.DisplayNotice.DisplayNoticeMessage displayNotice
      {
        get { return _displayNotice; }
        set { _displayNotice = value; }
      }

      private string _text = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string text
      {
        get { return _text; }
        set { _text = value; }
      }

      private string _backgroundImageUrl = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"backgroundImageUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string backgroundImageUrl
      {
        get { return _backgroundImageUrl; }
        set { _backgroundImageUrl = value; }
      }

      public string ControllerNamespaceAndClassName
      {
        get { return "Belsavel.DisplayNotice.AnnouncementNoticeViewController"; }
      }

    }

  }
}
