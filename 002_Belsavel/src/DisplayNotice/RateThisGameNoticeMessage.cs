/*
 * Describes the notice shown by RateThisGameNoticeViewController: the optional shared header,
 * header and body text, button label and imagery, a background image and a url, all strings and
 * all required after the header. A fresh instance therefore writes seven empty strings. Its
 * controller name is a constant from INoticeMessage, not a serialized field.
 */
namespace Belsavel
{
  namespace DisplayNotice
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RateThisGameNoticeMessage")]
    public partial class RateThisGameNoticeMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.DisplayNotice.INoticeMessage
    {
      /// <summary>
      /// Optional; null until a sender sets it, so guard before use.
      /// </summary>
      private global::Belsavel.DisplayNotice.DisplayNoticeMessage _displayNotice = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"displayNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.DisplayNotice.DisplayNoticeMessage displayNotice
      {
        get { return _displayNotice; }
        set { _displayNotice = value; }
      }

      private string _headerText = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"headerText", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string headerText
      {
        get { return _headerText; }
        set { _headerText = value; }
      }

      private string _text = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string text
      {
        get { return _text; }
        set { _text = value; }
      }

      private string _buttonText = "";
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"buttonText", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string buttonText
      {
        get { return _buttonText; }
        set { _buttonText = value; }
      }

      /// <summary>
      /// image and backgroundImage are separate fields at tags 5 and 7; swapping their numbers
      /// would silently exchange the two on data written earlier.
      /// </summary>
      private string _image = "";
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"image", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string image
      {
        get { return _image; }
        set { _image = value; }
      }

      private string _buttonImage = "";
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"buttonImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string buttonImage
      {
        get { return _buttonImage; }
        set { _buttonImage = value; }
      }

      private string _backgroundImage = "";
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"backgroundImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string backgroundImage
      {
        get { return _backgroundImage; }
        set { _backgroundImage = value; }
      }

      /// <summary>
      /// Kept as a plain string; this class neither parses nor checks it, and "" is what an unset
      /// value looks like on the wire.
      /// </summary>
      private string _url = "";
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"url", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string url
      {
        get { return _url; }
        set { _url = value; }
      }

      /// <summary>
      /// Same literal for every instance; it tracks the controller class only by name.
      /// </summary>
      public string ControllerNamespaceAndClassName
      {
        get { return "Belsavel.DisplayNotice.RateThisGameNoticeViewController"; }
      }

    }

  }
}
