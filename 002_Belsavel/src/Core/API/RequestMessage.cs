/*
 * Common header embedded as field 1 of each request type here. It holds optional strings, an array
 * of self-describing change event messages and a blocking flag that stays on the client. Each
 * string defaults to null and is optional, so only the strings a caller sets are written. The flag
 * is chosen through the constructor and is never part of the protobuf payload.
 */
namespace Belsavel
{
  namespace Core.API
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestMessage")]
    public partial class RequestMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string _cv = null;
      /// <summary>
      /// The numbers 1 to 11 are the wire identity of these members. A property can be renamed
      /// without breaking the other side, but renumbering a member or reusing a number breaks
      /// compatibility.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cv", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string cv
      {
        get { return _cv; }
        set { _cv = value; }
      }

      private string _method = null;
      /// <summary>
      /// Like every string member here, it stays null unless assigned or decoded, and a null value
      /// adds no bytes to the message.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"method", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string method
      {
        get { return _method; }
        set { _method = value; }
      }

      private string _ctx = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ctx", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string ctx
      {
        get { return _ctx; }
        set { _ctx = value; }
      }

      private string _st = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"st", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string st
      {
        get { return _st; }
        set { _st = value; }
      }

      private string _sh = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sh", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string sh
      {
        get { return _sh; }
        set { _sh = value; }
      }

      private string _rf = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rf", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string rf
      {
        get { return _rf; }
        set { _rf = value; }
      }

      private string _vsdrf = null;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"vsdrf", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string vsdrf
      {
        get { return _vsdrf; }
        set { _vsdrf = value; }
      }

      private string _nflrt = null;
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nflrt", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string nflrt
      {
        get { return _nflrt; }
        set { _nflrt = value; }
      }

      private string _ct = null;
      [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"ct", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string ct
      {
        get { return _ct; }
        set { _ct = value; }
      }

      /// <summary>
      /// Null by default, so a request with no change events writes nothing for field 10. When
      /// present, each element is serialized as its own nested message under that field number.
      /// </summary>
      private global::Belsavel.Core.Protobuf.SelfDescribingProtobufMessage[] _changeEvents = null;
      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"changeEvents", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.SelfDescribingProtobufMessage[] changeEvents
      {
        get { return _changeEvents; }
        set { _changeEvents = value; }
      }

      /// <summary>
      /// osName is a plain optional string like the others. Nothing in this class fills it in, so
      /// it is sent only when a caller assigns it.
      /// </summary>
      private string _osName = null;
      [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"osName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string osName
      {
        get { return _osName; }
        set { _osName = value; }
      }

      /// <summary>
      /// Leaves IsBlockingCall at its initializer value of true. The protobuf serializer ignores
      /// the flag, so a header rebuilt from bytes never gets the sender's value.
      /// </summary>
      public RequestMessage() {}

      public RequestMessage(bool isBlockingCall)
      {
        // This constructor is the only one that can produce a non-blocking header. For example,
        // RequestMessage(false) sets the flag to false while all eleven wire fields stay null.
        IsBlockingCall = isBlockingCall;
      }

      /// <summary>
      /// Whether the caller waits on the reply; only such calls carry the change events. Not sent.
      /// </summary>
      [global::ProtoBuf.ProtoIgnore]
      public bool IsBlockingCall = true;

    }

  }
}
