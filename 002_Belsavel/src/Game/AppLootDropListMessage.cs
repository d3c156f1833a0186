namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppLootDropListMessage")]
    public partial class AppLootDropListMessage : global::Belsavel.Core.Protobuf.ProtobufList<global::Belsavel.Game.AppLootDropMessage>
    {
    }

  }
}
