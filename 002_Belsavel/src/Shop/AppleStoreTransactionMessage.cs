/*
 * Carries an App Store purchase to the API as a request. It holds an optional RequestMessage under
 * tag 1 and seven required fields: product id, transaction id, receipt, status, quantity, local
 * price and currency code. The strings start empty and quantity starts at zero. Every required
 * field is written even when unchanged, so the server always receives all seven.
 */
namespace Belsavel
{
  namespace Shop
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppleStoreTransactionMessage")]
    public partial class AppleStoreTransactionMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

      private string _productIdentifier = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"productIdentifier", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string productIdentifier
      {
        get { return _productIdentifier; }
        set { _productIdentifier = value; }
      }

      private string _transactionIdentifier = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"transactionIdentifier", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string transactionIdentifier
      {
        get { return _transactionIdentifier; }
        set { _transactionIdentifier = value; }
      }

      private string _transactionReceipt = "";
      /// <summary>
      /// The receipt travels as a string, so any binary receipt must already be encoded as text
      /// before it is set.
      /// </summary>
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"transactionReceipt", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string transactionReceipt
      {
        get { return _transactionReceipt; }
        set { _transactionReceipt = value; }
      }

      private string _status = "";
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string status
      {
        get { return _status; }
        set { _status = value; }
      }

      private int _quantity = default(int);
      /// <summary>
      /// Quantity is the only numeric field. It is written as a varint, so a negative value would
      /// take ten bytes.
      /// </summary>
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int quantity
      {
        get { return _quantity; }
        set { _quantity = value; }
      }

      private string _localPrice = "";
      /// <summary>
      /// The price is text, not a number, so no rounding or parsing happens here. The server gets
      /// whatever format the caller sets, and the currency code beside it is passed the same way.
      /// </summary>
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"localPrice", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string localPrice
      {
        get { return _localPrice; }
        set { _localPrice = value; }
      }

      private string _currencyCode = "";
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"currencyCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string currencyCode
      {
        get { return _currencyCode; }
        set { _currencyCode = value; }
      }

    }

  }
}
