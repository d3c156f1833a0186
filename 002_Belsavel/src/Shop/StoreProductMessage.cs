/*
 * Describes one store product as a protobuf-net contract with ten required fields under tags 1 to
 * 10: an id string, six int values and two display strings, plus a final int. Because every member
 * is IsRequired, each one is written even when it holds its default, so a freshly built instance
 * still serializes all ten fields.
 */
namespace Belsavel
{
  namespace Shop
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StoreProductMessage")]
    public partial class StoreProductMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Initialized non-null, so a new instance has a string to write under tag 1 before anything
      /// is assigned.
      /// </summary>
      private string _productId = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"productId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string productId
      {
        get { return _productId; }
        set { _productId = value; }
      }

      private int _productType = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"productType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int productType
      {
        get { return _productType; }
        set { _productType = value; }
      }

      /// <summary>
      /// TwosComplement writes the int as a plain varint: 5 takes one byte, 300 takes two, and any
      /// negative value is sign-extended to ten bytes.
      /// </summary>
      private int _amount = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int amount
      {
        get { return _amount; }
        set { _amount = value; }
      }

      private int _priceTier = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"priceTier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int priceTier
      {
        get { return _priceTier; }
        set { _priceTier = value; }
      }

      private int _costPriceTier = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"costPriceTier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int costPriceTier
      {
        get { return _costPriceTier; }
        set { _costPriceTier = value; }
      }

      /// <summary>
      /// Uses the same encoding as amount, so a negative discount costs ten bytes on the wire
      /// instead of one or two.
      /// </summary>
      private int _discount = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"discount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int discount
      {
        get { return _discount; }
        set { _discount = value; }
      }

      /// <summary>
      /// Serialized as a whole int, so all 32 bits round-trip, including the sign bit, which forces
      /// the ten-byte form.
      /// </summary>
      private int _flags = default(int);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"flags", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int flags
      {
        get { return _flags; }
        set { _flags = value; }
      }

      private string _displayName = "";
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"displayName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string displayName
      {
        get { return _displayName; }
        set { _displayName = value; }
      }

      /// <summary>
      /// Like the other strings, written under its tag as a length-prefixed UTF-8 value.
      /// </summary>
      private string _productImage = "";
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"productImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string productImage
      {
        get { return _productImage; }
        set { _productImage = value; }
      }

      /// <summary>
      /// Tag 10 still fits a one-byte field key; a new field at tag 16 or above would need a
      /// two-byte key.
      /// </summary>
      private int _bannerType = default(int);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"bannerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int bannerType
      {
        get { return _bannerType; }
        set { _bannerType = value; }
      }

    }

  }
}
