/*
 * Holds a single required capacity integer under field 1. Because it is required, a capacity of 0
 * is still written, and a negative value encodes as a ten-byte varint.
 */
namespace Belsavel
{
  namespace Items
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StorageItemMessage")]
    public partial class StorageItemMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _capacity = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int capacity
      {
        get { return _capacity; }
        set { _capacity = value; }
      }

    }

  }
}
