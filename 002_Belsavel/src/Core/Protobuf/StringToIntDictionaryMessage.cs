namespace Belsavel
{
  namespace Core.Protobuf
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StringToIntDictionaryMessage")]
    public partial class StringToIntDictionaryMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<string, int>
    {
    }

  }
}
