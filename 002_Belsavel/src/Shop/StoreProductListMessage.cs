/*
 * Carries a store catalog: an array of StoreProductMessage entries under tag 1 and an optional
 * int-keyed map under tag 2. Both start null, and protobuf-net writes nothing for a null member.
 */
namespace Belsavel
{
  namespace Shop
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StoreProductListMessage")]
    public partial class StoreProductListMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// An empty array writes no elements, so on the wire it looks the same as leaving the array
      /// null.
      /// </summary>
      private global::Belsavel.Shop.StoreProductMessage[] _products = null;
      [global::ProtoBuf.ProtoMember(1, Name=@"products", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Shop.StoreProductMessage[] products
      {
        get { return _products; }
        set { _products = value; }
      }

      /// <summary>
      /// Keyed by int, and each value is a string-to-string dictionary message rather than a
      /// product.
      /// </summary>
      private global::Belsavel.Shop.StoreProductTypeToMapMessage _productsByType = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"productsByType", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Shop.StoreProductTypeToMapMessage productsByType
      {
        get { return _productsByType; }
        set { _productsByType = value; }
      }

    }

  }
}
