/*
 * A protobuf-net message for one promotion ad shown as a menu entry. Like the dialog item, each
 * property wraps a backing field and carries a fixed tag, from 1 to 14. Every member is marked
 * IsRequired, so it is written even at its default value. Strings default to empty, the int to
 * zero and the bools to false.
 */
namespace Belsavel
{
  namespace Ads
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PromotionAdMenuItemMessage")]
    public partial class PromotionAdMenuItemMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Tag 1; the string defaults to empty.
      /// </summary>
      private string _type = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string type
      {
        get { return _type; }
        set { _type = value; }
      }

      /// <summary>
      /// Tags 2 and 3 hold the two app ids, both empty by default.
      /// </summary>
      private string _appleAppId = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"appleAppId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string appleAppId
      {
        get { return _appleAppId; }
        set { _appleAppId = value; }
      }

      private string _androidAppId = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"androidAppId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string androidAppId
      {
        get { return _androidAppId; }
        set { _androidAppId = value; }
      }

      /// <summary>
      /// Tag 4; an image url string, empty by default.
      /// </summary>
      private string _iconImageUrl = "";
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"iconImageUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string iconImageUrl
      {
        get { return _iconImageUrl; }
        set { _iconImageUrl = value; }
      }

      /// <summary>
      /// Tags 5 to 7 hold the display texts, all empty by default.
      /// </summary>
      private string _title = "";
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string title
      {
        get { return _title; }
        set { _title = value; }
      }

      private string _description = "";
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string description
      {
        get { return _description; }
        set { _description = value; }
      }

      private string _installButtonText = "";
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"installButtonText", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string installButtonText
      {
        get { return _installButtonText; }
        set { _installButtonText = value; }
      }

      /// <summary>
      /// Tag 8 is written as a TwosComplement varint, so a small non-negative number takes one byte
      /// and a negative one takes ten.
      /// </summary>
      private int _notificationBubble = default(int);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"notificationBubble", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int notificationBubble
      {
        get { return _notificationBubble; }
        set { _notificationBubble = value; }
      }

      /// <summary>
      /// Tag 9; a string, empty by default.
      /// </summary>
      private string _appHandler = "";
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"appHandler", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string appHandler
      {
        get { return _appHandler; }
        set { _appHandler = value; }
      }

      /// <summary>
      /// Tags 10 and 11 hold two separate url strings.
      /// </summary>
      private string _installUrl = "";
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"installUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string installUrl
      {
        get { return _installUrl; }
        set { _installUrl = value; }
      }

      private string _engagementUrl = "";
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"engagementUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string engagementUrl
      {
        get { return _engagementUrl; }
        set { _engagementUrl = value; }
      }

      /// <summary>
      /// Tag 12; false by default, and always written because it is required.
      /// </summary>
      private bool _isBackgroundTappable = default(bool);
      [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"isBackgroundTappable", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isBackgroundTappable
      {
        get { return _isBackgroundTappable; }
        set { _isBackgroundTappable = value; }
      }

      /// <summary>
      /// Tag 13; a text string, empty by default.
      /// </summary>
      private string _playButtonText = "";
      [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"playButtonText", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string playButtonText
      {
        get { return _playButtonText; }
        set { _playButtonText = value; }
      }

      /// <summary>
      /// Tag 14 is the highest tag in use, so a new member would take 15.
      /// </summary>
      private bool _appInstalledByUser = default(bool);
      [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"appInstalledByUser", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool appInstalledByUser
      {
        get { return _appInstalledByUser; }
        set { _appInstalledByUser = value; }
      }

    }

  }
}
