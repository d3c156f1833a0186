/*
 * Describes a configurable item notice in one flat message: the optional shared header, display
 * text and image addresses, two action strings, four integer time fields, a sale price and an item
 * id. Fields 2 through 16 are all required, so a fresh instance writes every one of them, each
 * string as "" and each integer as 0. The controller name is a fixed literal reported through
 * INoticeMessage and is never serialized.
 */
namespace Belsavel
{
  namespace DisplayNotice
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DynamicItemNoticeMessage")]
    public partial class DynamicItemNoticeMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.DisplayNotice.INoticeMessage
    {
      /// <summary>
      /// Only this header is optional; it stays null unless the sender supplies one, so check it
      /// before reading requiredVC or action from it.
      /// </summary>
      private global::Belsavel.DisplayNotice.DisplayNoticeMessage _displayNotice = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"displayNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.DisplayNotice.DisplayNoticeMessage displayNotice
      {
        get { return _displayNotice; }
        set { _displayNotice = value; }
      }

      private string _dynamicType = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"dynamicType", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string dynamicType
      {
        get { return _dynamicType; }
        set { _dynamicType = value; }
      }

      /// <summary>
      /// Because the field is required, an id of 0 is still written, so 0 cannot signal that no
      /// item was set.
      /// </summary>
      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      private string _backgroundImageUrl = "";
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"backgroundImageUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string backgroundImageUrl
      {
        get { return _backgroundImageUrl; }
        set { _backgroundImageUrl = value; }
      }

      private string _headerText = "";
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"headerText", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string headerText
      {
        get { return _headerText; }
        set { _headerText = value; }
      }

      private string _subTitle = "";
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"subTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string subTitle
      {
        get { return _subTitle; }
        set { _subTitle = value; }
      }

      private string _bodyText = "";
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"bodyText", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string bodyText
      {
        get { return _bodyText; }
        set { _bodyText = value; }
      }

      /// <summary>
      /// mainAction and mainActionText are separate strings; nothing here checks that one is set
      /// when the other is.
      /// </summary>
      private string _mainAction = "";
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"mainAction", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string mainAction
      {
        get { return _mainAction; }
        set { _mainAction = value; }
      }

      private string _mainActionText = "";
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"mainActionText", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string mainActionText
      {
        get { return _mainActionText; }
        set { _mainActionText = value; }
      }

      private string _secondAction = "";
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"secondAction", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string secondAction
      {
        get { return _secondAction; }
        set { _secondAction = value; }
      }

      /// <summary>
      /// timer, expireTime, startTime and endTime are 32-bit signed ints with no stated unit; this
      /// class neither orders nor validates them, so a startTime greater than endTime passes
      /// through unchanged.
      /// </summary>
      private int _timer = default(int);
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"timer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int timer
      {
        get { return _timer; }
        set { _timer = value; }
      }

      private int _expireTime = default(int);
      [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"expireTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int expireTime
      {
        get { return _expireTime; }
        set { _expireTime = value; }
      }

      private int _startTime = default(int);
      [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int startTime
      {
        get { return _startTime; }
        set { _startTime = value; }
      }

      private int _endTime = default(int);
      [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int endTime
      {
        get { return _endTime; }
        set { _endTime = value; }
      }

      /// <summary>
      /// An int, so a price carries no fractional part here; a negative value would serialize as a
      /// ten-byte varint.
      /// </summary>
      private int _salePrice = default(int);
      [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"salePrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int salePrice
      {
        get { return _salePrice; }
        set { _salePrice = value; }
      }

      /// <summary>
      /// Tag 16 is the first number needing a two-byte key: (16 &lt;&lt; 3) | 2 = 130, which
      /// exceeds the one-byte varint limit of 127, while salePrice at tag 15 gives (15 &lt;&lt; 3)
      /// | 0 = 120 and fits in one.
      /// </summary>
      private string _sideImageUrl = "";
      [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"sideImageUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string sideImageUrl
      {
        get { return _sideImageUrl; }
        set { _sideImageUrl = value; }
      }

      /// <summary>
      /// Returns a constant; moving or renaming the named controller class will not update this
      /// string.
      /// </summary>
      public string ControllerNamespaceAndClassName
      {
        get { return "Belsavel.DisplayNotice.DynamicItemNoticeViewController"; }
      }

    }

  }
}
