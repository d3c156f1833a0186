/*
 * Carries a user's buffered order list at tag 1 and a wasReset flag at tag 2 for protobuf-net
 * serialization.
 */
namespace Belsavel
{
  namespace OrderBoard
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserBufferedOrdersMessage")]
    public partial class UserBufferedOrdersMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::System.Collections.Generic.List<object> __bufferedOrders = new global::System.Collections.Generic.List<object>();
      [global::ProtoBuf.ProtoMember(1, Name=@"_bufferedOrders", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<object> _bufferedOrders
      {
        get { return __bufferedOrders; }
        set { __bufferedOrders = value; }
      }

      /// <summary>
      /// Required, so the flag is written even when false, and a reader always sees an explicit
      /// value.
      /// </summary>
      private bool _wasReset = default(bool);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"wasReset", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool wasReset
      {
        get { return _wasReset; }
        set { _wasReset = value; }
      }

      /// <summary>
      /// Read-only view that reads through _bufferedOrders on every call, so it returns the same
      /// live list and follows any later reassignment of that property.
      /// </summary>
      public global::System.Collections.Generic.List<object> BufferedOrders
      {
        get { return _bufferedOrders; }
      }

    }

  }
}
