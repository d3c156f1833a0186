/*
 * Carries an Amazon purchase to the API as a request. It holds an optional RequestMessage under
 * tag 1, then the user id, token and sku as required strings that start empty. It implements the
 * core request interface alongside its protobuf-net contract.
 */
namespace Belsavel
{
  namespace Shop
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AmazonMarketTransactionMessage")]
    public partial class AmazonMarketTransactionMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = null;
      /// <summary>
      /// RequestMessage starts null and is left off the wire until set. The Apple and Google Play
      /// requests have the same property under the same tag.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

      private string _userId = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string userId
      {
        get { return _userId; }
        set { _userId = value; }
      }

      private string _token = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string token
      {
        get { return _token; }
        set { _token = value; }
      }

      private string _sku = "";
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"sku", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string sku
      {
        get { return _sku; }
        set { _sku = value; }
      }

    }

  }
}
