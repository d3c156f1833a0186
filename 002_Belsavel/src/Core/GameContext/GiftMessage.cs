/*
 * Describes one received gift: its id and accepted state, the sender's identity across several id
 * and name fields, an item id and quantity, a received time, the sender's avatar and level, and
 * whether it came from a request. Strings are optional and default to null, while ints and bools
 * are required and always written, so even an empty gift costs at least twelve bytes for its six
 * required members.
 */
namespace Belsavel
{
  namespace Core.GameContext
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GiftMessage")]
    public partial class GiftMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Optional: null is not written, and a read without field 1 leaves it null, so code that
      /// keys gifts by this id must handle null.
      /// </summary>
      private string _giftId = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"giftId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string giftId
      {
        get { return _giftId; }
        set { _giftId = value; }
      }

      /// <summary>
      /// Required bool, sent as 0 or 1 after a one-byte tag, so false and unset read back the same.
      /// </summary>
      private bool _hasAcceptedGift = default(bool);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"hasAcceptedGift", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool hasAcceptedGift
      {
        get { return _hasAcceptedGift; }
        set { _hasAcceptedGift = value; }
      }

      private string _senderAccountId = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"senderAccountId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string senderAccountId
      {
        get { return _senderAccountId; }
        set { _senderAccountId = value; }
      }

      private string _senderProfileId = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"senderProfileId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string senderProfileId
      {
        get { return _senderProfileId; }
        set { _senderProfileId = value; }
      }

      private string _senderName = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"senderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string senderName
      {
        get { return _senderName; }
        set { _senderName = value; }
      }

      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      /// <summary>
      /// Signed varint, so a quantity of 300 takes two bytes after the tag and a negative one takes
      /// ten.
      /// </summary>
      private int _itemQuantity = default(int);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"itemQuantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemQuantity
      {
        get { return _itemQuantity; }
        set { _itemQuantity = value; }
      }

      /// <summary>
      /// Signed 32-bit, so it holds at most 2147483647; it is required and written even at 0.
      /// </summary>
      private int _receivedTime = default(int);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"receivedTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int receivedTime
      {
        get { return _receivedTime; }
        set { _receivedTime = value; }
      }

      private string _senderAvatar = null;
      [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"senderAvatar", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string senderAvatar
      {
        get { return _senderAvatar; }
        set { _senderAvatar = value; }
      }

      private bool _fromRequest = default(bool);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"fromRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool fromRequest
      {
        get { return _fromRequest; }
        set { _fromRequest = value; }
      }

      /// <summary>
      /// senderFbuid and senderFBName are separate optional strings beside senderAccountId,
      /// senderProfileId and senderName, and each may be null independently of the others.
      /// </summary>
      private string _senderFbuid = null;
      [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"senderFbuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string senderFbuid
      {
        get { return _senderFbuid; }
        set { _senderFbuid = value; }
      }

      private string _senderFBName = null;
      [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"senderFBName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string senderFBName
      {
        get { return _senderFBName; }
        set { _senderFBName = value; }
      }

      /// <summary>
      /// Like the other required ints, senderLevel is sent even at 0, so a reader cannot treat 0 as
      /// not sent.
      /// </summary>
      private int _senderLevel = default(int);
      [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"senderLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int senderLevel
      {
        get { return _senderLevel; }
        set { _senderLevel = value; }
      }

    }

  }
}
