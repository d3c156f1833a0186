namespace Belsavel
{
  namespace Core.Protobuf
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"IntToStringArrayDictionaryMessage")]
    public partial class IntToStringArrayDictionaryMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<int, global::Belsavel.Core.Protobuf.StringArrayMessage>
    {
    }

  }
}
