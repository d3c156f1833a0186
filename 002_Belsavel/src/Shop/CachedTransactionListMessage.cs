/*
 * Wraps a list of cached transactions in one protobuf-net message so the whole list can be written
 * or read in a single call.
 */
namespace Belsavel
{
  namespace Shop
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CachedTransactionListMessage")]
    public partial class CachedTransactionListMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::System.Collections.Generic.List<global::Belsavel.Shop.CachedTransactionMessage> _transactions = new global::System.Collections.Generic.List<global::Belsavel.Shop.CachedTransactionMessage>();
      /// <summary>
      /// Starts as an empty list. Reading appends to it, so read into a fresh instance to avoid
      /// duplicate transactions.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, Name=@"transactions", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Shop.CachedTransactionMessage> transactions
      {
        get { return _transactions; }
        set { _transactions = value; }
      }

    }

  }
}
