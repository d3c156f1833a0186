namespace Belsavel
{
  namespace Core
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AssetMetaInfoDictionaryMessage")]
    public partial class AssetMetaInfoDictionaryMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<string, global::Belsavel.Core.AssetMetaInfoMessage>
    {
    }

  }
}
