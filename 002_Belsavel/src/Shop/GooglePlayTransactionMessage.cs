/*
 * Carries a Google Play purchase to the API as a request: an optional RequestMessage under tag 1,
 * then id, data and signature as required strings. Load fills the three strings from a purchase
 * object and leaves RequestMessage untouched, so that must be set separately before sending.
 */
namespace Belsavel
{
  namespace Shop
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GooglePlayTransactionMessage")]
    public partial class GooglePlayTransactionMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

      private string _id = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string id
      {
        get { return _id; }
        set { _id = value; }
      }

      private string _data = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string data
      {
        get { return _data; }
        set { _data = value; }
      }

      private string _signature = "";
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string signature
      {
        get { return _signature; }
        set { _signature = value; }
      }

      /// <summary>
      /// Takes the purchase's order id, its purchase data as Google Play signed it, and the
      /// signature, which the server checks against the data.
      /// </summary>
      public void Load(global::Belsavel.CurrencyShop.S8GooglePurchase googlePurchase)
      {
        // A null purchase throws here before any field changes, so a failed call leaves the
        // message as it was.
        id = googlePurchase.OrderId;
        // The purchase data must stay byte for byte as received. Reformatting the JSON would make
        // the server's signature check fail.
        data = googlePurchase.OriginalJson;
        signature = googlePurchase.Signature;
      }

    }

  }
}
