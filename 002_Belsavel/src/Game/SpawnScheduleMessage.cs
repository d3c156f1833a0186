namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SpawnScheduleMessage")]
    public partial class SpawnScheduleMessage : global::Belsavel.Core.Protobuf.ProtobufList<global::Belsavel.Game.SpawnLimitMessage>
    {
    }

  }
}
