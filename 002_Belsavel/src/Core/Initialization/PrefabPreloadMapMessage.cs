namespace Belsavel
{
  namespace Core.Initialization
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PrefabPreloadMapMessage")]
    public partial class PrefabPreloadMapMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<string, global::Belsavel.Core.Initialization.PrefabPreloadInfoMessage>
    {
    }

  }
}
