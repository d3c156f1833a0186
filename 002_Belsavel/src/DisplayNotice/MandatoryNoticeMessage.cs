/*
 * Defines a notice with three content fields (url, html and text), button and background imagery,
 * a header, and two flags for the button and the close button. Everything after the optional
 * header is required, so a fresh instance writes eight empty strings and two false values. The
 * fixed controller name is exposed through INoticeMessage and is not serialized.
 */
namespace Belsavel
{
  namespace DisplayNotice
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MandatoryNoticeMessage")]
    public partial class MandatoryNoticeMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.DisplayNotice.INoticeMessage
    {
      /// <summary>
      /// Optional and null by default; check before reading.
      /// </summary>
      private global::Belsavel.DisplayNotice.DisplayNoticeMessage _displayNotice = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"displayNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.DisplayNotice.DisplayNoticeMessage displayNotice
      {
        get { return _displayNotice; }
        set { _displayNotice = value; }
      }

      /// <summary>
      /// url, html and text are independent strings; nothing in this class picks one or requires
      /// that only one be set, so that choice falls to the reader.
      /// </summary>
      private string _url = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"url", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string url
      {
        get { return _url; }
        set { _url = value; }
      }

      private string _html = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"html", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string html
      {
        get { return _html; }
        set { _html = value; }
      }

      private string _text = "";
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string text
      {
        get { return _text; }
        set { _text = value; }
      }

      /// <summary>
      /// buttonImage and buttonText are kept even when hasButton is false; this class does not
      /// clear them.
      /// </summary>
      private string _buttonImage = "";
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"buttonImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string buttonImage
      {
        get { return _buttonImage; }
        set { _buttonImage = value; }
      }

      private string _buttonText = "";
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"buttonText", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string buttonText
      {
        get { return _buttonText; }
        set { _buttonText = value; }
      }

      private string _backgroundImage = "";
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"backgroundImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string backgroundImage
      {
        get { return _backgroundImage; }
        set { _backgroundImage = value; }
      }

      private string _headerImage = "";
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"headerImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string headerImage
      {
        get { return _headerImage; }
        set { _headerImage = value; }
      }

      private string _headerText = "";
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"headerText", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string headerText
      {
        get { return _headerText; }
        set { _headerText = value; }
      }

      /// <summary>
      /// Because the field is required, false is written explicitly; a reader therefore cannot tell
      /// an unset flag from one set to false.
      /// </summary>
      private bool _hasButton = default(bool);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"hasButton", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool hasButton
      {
        get { return _hasButton; }
        set { _hasButton = value; }
      }

      /// <summary>
      /// Stored independently of hasButton; no combination of the two flags is rejected here.
      /// </summary>
      private bool _hideCloseButton = default(bool);
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"hideCloseButton", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool hideCloseButton
      {
        get { return _hideCloseButton; }
        set { _hideCloseButton = value; }
      }

      /// <summary>
      /// Constant string, the same for every instance; renaming the named class does not update it.
      /// </summary>
      public string ControllerNamespaceAndClassName
      {
        get { return "Belsavel.DisplayNotice.MandatoryNoticeViewController"; }
      }

    }

  }
}
