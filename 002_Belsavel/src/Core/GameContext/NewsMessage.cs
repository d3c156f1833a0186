/*
 * Bundles received requests and received gifts into two lists, fields 1 and 2 of a protobuf-net
 * contract; each GiftMessage carries its own sender and item details.
 */
namespace Belsavel
{
  namespace Core.GameContext
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NewsMessage")]
    public partial class NewsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Both lists start empty and are never null on a new instance; deserializing into an
      /// existing NewsMessage appends to these lists instead of replacing them, so read each
      /// payload into a fresh instance.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.Core.GameContext.ReceivedRequestMessage> _receivedRequests = new global::System.Collections.Generic.List<global::Belsavel.Core.GameContext.ReceivedRequestMessage>();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"receivedRequests", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Core.GameContext.ReceivedRequestMessage> receivedRequests
      {
        get { return _receivedRequests; }
        set { _receivedRequests = value; }
      }

      private global::System.Collections.Generic.List<global::Belsavel.Core.GameContext.GiftMessage> _receivedGifts = new global::System.Collections.Generic.List<global::Belsavel.Core.GameContext.GiftMessage>();
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"receivedGifts", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Core.GameContext.GiftMessage> receivedGifts
      {
        get { return _receivedGifts; }
        set { _receivedGifts = value; }
      }

    }

  }
}
