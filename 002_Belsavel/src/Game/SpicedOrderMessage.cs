/*
 * Pairs a spice id with a quantity, both required varint ints written even when zero. Neither is
 * range-checked, so a zero or negative quantity serializes as readily as a positive one.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SpicedOrderMessage")]
    public partial class SpicedOrderMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _spiceId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"spiceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int spiceId
      {
        get { return _spiceId; }
        set { _spiceId = value; }
      }

      private int _quantity = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int quantity
      {
        get { return _quantity; }
        set { _quantity = value; }
      }

    }

  }
}
