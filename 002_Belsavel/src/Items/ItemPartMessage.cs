/*
 * A protobuf-net contract that pairs a part id with a quantity. Both fields are required, so each
 * is written even when it is zero. Both are plain varints, so a negative value takes ten bytes on
 * the wire.
 */
namespace Belsavel
{
  namespace Items
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemPartMessage")]
    public partial class ItemPartMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _partId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"partId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int partId
      {
        get { return _partId; }
        set { _partId = value; }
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
