/*
 * Keeps one transaction as product id and transaction id, both required strings, with an API
 * request stored alongside it. The request is an optional self-describing message under tag 3.
 */
namespace Belsavel
{
  namespace Shop
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CachedTransactionMessage")]
    public partial class CachedTransactionMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string _productId = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"productId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string productId
      {
        get { return _productId; }
        set { _productId = value; }
      }

      private string _transactionId = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"transactionId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string transactionId
      {
        get { return _transactionId; }
        set { _transactionId = value; }
      }

      private global::Belsavel.Core.Protobuf.SelfDescribingProtobufMessage _apiRequestMessage = null;
      /// <summary>
      /// The field is typed as a self-describing message, so requests of different message types
      /// can share it. It stays null and is omitted from the wire when no request was stored.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"apiRequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.SelfDescribingProtobufMessage apiRequestMessage
      {
        get { return _apiRequestMessage; }
        set { _apiRequestMessage = value; }
      }

    }

  }
}
