namespace Belsavel
{
  namespace Core.GameContext
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppStringsMessage")]
    public partial class AppStringsMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<string, string>
    {
    }

  }
}
