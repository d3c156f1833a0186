/*
 * Returns two string lists from a store transaction: processedIds under tag 1 and
 * processedProductIds under tag 2, each written as repeated entries.
 */
namespace Belsavel
{
  namespace Shop
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StoreTransactionResponseMessage")]
    public partial class StoreTransactionResponseMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Starts as an empty list, so callers can call Add without a null check. protobuf-net adds
      /// decoded entries to the existing list, so reading into a reused instance keeps its old
      /// entries.
      /// </summary>
      private global::System.Collections.Generic.List<string> _processedIds = new global::System.Collections.Generic.List<string>();
      [global::ProtoBuf.ProtoMember(1, Name=@"processedIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<string> processedIds
      {
        get { return _processedIds; }
        set { _processedIds = value; }
      }

      private global::System.Collections.Generic.List<string> _processedProductIds = new global::System.Collections.Generic.List<string>();
      [global::ProtoBuf.ProtoMember(2, Name=@"processedProductIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<string> processedProductIds
      {
        get { return _processedProductIds; }
        set { _processedProductIds = value; }
      }

    }

  }
}
