/*
 * Holds one incoming request from another player as a protobuf-net message. It records who sent it
 * and under which ids and names, which item and quantity it carries, when it arrived and whether
 * the player accepted it. Only field-and-property pairs are declared, and each ProtoMember tag
 * fixes where the value sits on the wire.
 */
namespace Belsavel
{
  namespace Core.GameContext
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReceivedRequestMessage")]
    public partial class ReceivedRequestMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Null until set. As an optional string it is left out of the output when null.
      /// </summary>
      private string _requestId = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"requestId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string requestId
      {
        get { return _requestId; }
        set { _requestId = value; }
      }

      /// <summary>
      /// Required, so false is written too and a reader always gets an explicit value.
      /// </summary>
      private bool _hasAcceptedRequest = default(bool);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"hasAcceptedRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool hasAcceptedRequest
      {
        get { return _hasAcceptedRequest; }
        set { _hasAcceptedRequest = value; }
      }

      /// <summary>
      /// The sender is identified by three optional strings at tags 3, 4 and 5, plus senderFbuid
      /// and facebookName further down; any of them may be null.
      /// </summary>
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

      /// <summary>
      /// itemId and itemQuantity are required ints, so a request without an item still carries
      /// zeros.
      /// </summary>
      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      private int _itemQuantity = default(int);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"itemQuantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemQuantity
      {
        get { return _itemQuantity; }
        set { _itemQuantity = value; }
      }

      /// <summary>
      /// A 32-bit int, narrower than the long startTime kept in QuestProgressMessage.
      /// </summary>
      private int _receivedTime = default(int);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"receivedTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int receivedTime
      {
        get { return _receivedTime; }
        set { _receivedTime = value; }
      }

      private string _senderFbuid = null;
      [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"senderFbuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string senderFbuid
      {
        get { return _senderFbuid; }
        set { _senderFbuid = value; }
      }

      private string _facebookName = null;
      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"facebookName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string facebookName
      {
        get { return _facebookName; }
        set { _facebookName = value; }
      }

      /// <summary>
      /// Tag 11 is the last one used here; a new member needs a higher number.
      /// </summary>
      private int _senderLevel = default(int);
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"senderLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int senderLevel
      {
        get { return _senderLevel; }
        set { _senderLevel = value; }
      }

    }

  }
}
