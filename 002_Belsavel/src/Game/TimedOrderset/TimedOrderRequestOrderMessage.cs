/*
 * Builds an API request for timed orders that carries a shared request header plus a refresh flag
 * and a 64-bit start time. The header is created by a field initializer, so both constructors get
 * a non-null one unless a caller later assigns null.
 */
namespace Belsavel
{
  namespace Game.TimedOrderset
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TimedOrderRequestOrderMessage")]
    public partial class TimedOrderRequestOrderMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = new global::Belsavel.Core.API.RequestMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

      private bool _forceRefresh = default(bool);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"forceRefresh", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool forceRefresh
      {
        get { return _forceRefresh; }
        set { _forceRefresh = value; }
      }

      private long _refreshStartTime = default(long);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"refreshStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long refreshStartTime
      {
        get { return _refreshStartTime; }
        set { _refreshStartTime = value; }
      }

      /// <summary>
      /// Kept parameterless for protobuf-net, which builds the object this way before filling
      /// fields from the wire.
      /// </summary>
      public TimedOrderRequestOrderMessage() {}

      /// <summary>
      /// Sets only the two payload fields; the header comes from its initializer.
      /// </summary>
      public TimedOrderRequestOrderMessage(bool forceRefresh, long refreshStartTime)
      {
        _forceRefresh = forceRefresh;
        _refreshStartTime = refreshStartTime;
      }

    }

  }
}
