namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ContainerPartsScheduleMessage")]
    public partial class ContainerPartsScheduleMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<int, global::Belsavel.Game.ContainerPartsListMessage>
    {
    }

  }
}
