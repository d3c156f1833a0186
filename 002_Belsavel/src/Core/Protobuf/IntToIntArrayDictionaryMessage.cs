namespace Belsavel
{
  namespace Core.Protobuf
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"IntToIntArrayDictionaryMessage")]
    public partial class IntToIntArrayDictionaryMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<int, global::Belsavel.Core.Protobuf.IntArrayMessage>
    {
    }

  }
}
