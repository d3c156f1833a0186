namespace Belsavel
{
  namespace Core.Protobuf
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"IntToFloatDictionaryMessage")]
    public partial class IntToFloatDictionaryMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<int, float>
    {
    }

  }
}
