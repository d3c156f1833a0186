namespace Belsavel
{
  namespace Core.Protobuf
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"IntToIntDictionaryMessage")]
    public partial class IntToIntDictionaryMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<int, int>
    {
    }

  }
}
