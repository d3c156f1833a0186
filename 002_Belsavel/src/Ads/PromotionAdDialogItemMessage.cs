/*
 * A protobuf-net message for one promotion ad shown as a dialog. Each property wraps a backing
 * field, and its ProtoMember number is its tag on the wire, so tags 1 to 21 must keep their
 * meaning for data that is already stored or sent. Every member is marked IsRequired, which makes
 * protobuf-net write it even when it holds its default value. Strings default to empty rather than
 * null, ints to zero, bools to false, and floats to zero.
 */
namespace Belsavel
{
  namespace Ads
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PromotionAdDialogItemMessage")]
    public partial class PromotionAdDialogItemMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Tag 1; the string defaults to empty, so reading it never gives null unless null is set
      /// explicitly.
      /// </summary>
      private string _type = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string type
      {
        get { return _type; }
        set { _type = value; }
      }

      /// <summary>
      /// Tags 2 and 3 hold the two app ids as separate strings, both empty by default.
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
      /// Tag 4; false by default, and always written because it is required.
      /// </summary>
      private bool _isScreenTappable = default(bool);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"isScreenTappable", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isScreenTappable
      {
        get { return _isScreenTappable; }
        set { _isScreenTappable = value; }
      }

      /// <summary>
      /// Tags 5 to 8 are written as TwosComplement varints, so small non-negative values take one
      /// or two bytes and a negative value takes ten.
      /// </summary>
      private int _buttonX = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"buttonX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int buttonX
      {
        get { return _buttonX; }
        set { _buttonX = value; }
      }

      private int _buttonY = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"buttonY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int buttonY
      {
        get { return _buttonY; }
        set { _buttonY = value; }
      }

      private int _buttonW = default(int);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"buttonW", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int buttonW
      {
        get { return _buttonW; }
        set { _buttonW = value; }
      }

      private int _buttonH = default(int);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"buttonH", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int buttonH
      {
        get { return _buttonH; }
        set { _buttonH = value; }
      }

      /// <summary>
      /// Tag 9; a url string, empty by default.
      /// </summary>
      private string _backgroundImageUrl = "";
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"backgroundImageUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string backgroundImageUrl
      {
        get { return _backgroundImageUrl; }
        set { _backgroundImageUrl = value; }
      }

      /// <summary>
      /// Tags 10 and 11 use FixedSize, so each float always takes four bytes on the wire, whatever
      /// its value.
      /// </summary>
      private float _width = default(float);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"width", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float width
      {
        get { return _width; }
        set { _width = value; }
      }

      private float _height = default(float);
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"height", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float height
      {
        get { return _height; }
        set { _height = value; }
      }

      /// <summary>
      /// Tag 12; a url string, empty by default.
      /// </summary>
      private string _closeButtonImageUrl = "";
      [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"closeButtonImageUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string closeButtonImageUrl
      {
        get { return _closeButtonImageUrl; }
        set { _closeButtonImageUrl = value; }
      }

      /// <summary>
      /// Tags 13 to 16 follow the same TwosComplement layout as the button fields at tags 5 to 8.
      /// </summary>
      private int _closeX = default(int);
      [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"closeX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int closeX
      {
        get { return _closeX; }
        set { _closeX = value; }
      }

      private int _closeY = default(int);
      [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"closeY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int closeY
      {
        get { return _closeY; }
        set { _closeY = value; }
      }

      private int _closeW = default(int);
      [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"closeW", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int closeW
      {
        get { return _closeW; }
        set { _closeW = value; }
      }

      private int _closeH = default(int);
      [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"closeH", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int closeH
      {
        get { return _closeH; }
        set { _closeH = value; }
      }

      /// <summary>
      /// Tag 17; an int varint whose unit is not fixed by this message.
      /// </summary>
      private int _closeDelay = default(int);
      [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"closeDelay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int closeDelay
      {
        get { return _closeDelay; }
        set { _closeDelay = value; }
      }

      /// <summary>
      /// Tags 18 and 19 are two separate url strings, both empty by default.
      /// </summary>
      private string _installUrl = "";
      [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"installUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string installUrl
      {
        get { return _installUrl; }
        set { _installUrl = value; }
      }

      private string _engagementUrl = "";
      [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"engagementUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string engagementUrl
      {
        get { return _engagementUrl; }
        set { _engagementUrl = value; }
      }

      /// <summary>
      /// Tag 20; a string, empty by default.
      /// </summary>
      private string _appHandler = "";
      [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"appHandler", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string appHandler
      {
        get { return _appHandler; }
        set { _appHandler = value; }
      }

      /// <summary>
      /// Tag 21 is the highest tag in use, so a new member would take 22.
      /// </summary>
      private string _iconName = "";
      [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"iconName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string iconName
      {
        get { return _iconName; }
        set { _iconName = value; }
      }

    }

  }
}
