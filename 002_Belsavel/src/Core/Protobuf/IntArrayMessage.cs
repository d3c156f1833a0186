/*
 * Declares IntArrayMessage, a protobuf contract holding one int array as field 1, each element
 * written as a plain varint, null by default.
 */
namespace Belsavel
{
  namespace Core.Protobuf
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"IntArrayMessage")]
    public partial class IntArrayMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int[] _data = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] data
      {
        get { return _data; }
        set { _data = value; }
      }

    }

  }
}
