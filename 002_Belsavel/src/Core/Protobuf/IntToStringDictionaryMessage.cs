namespace Belsavel
{
  namespace Core.Protobuf
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"IntToStringDictionaryMessage")]
    public partial class IntToStringDictionaryMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<int, string>
    {
    }

  }
}
