namespace Belsavel
{
  namespace Core.Protobuf
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StringToStringDictionaryMessage")]
    public partial class StringToStringDictionaryMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<string, string>
    {
    }

  }
}
