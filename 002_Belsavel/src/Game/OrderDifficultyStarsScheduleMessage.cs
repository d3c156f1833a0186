namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderDifficultyStarsScheduleMessage")]
    public partial class OrderDifficultyStarsScheduleMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<int, global::Belsavel.Game.MasteryStarsRangeMessage>
    {
    }

  }
}
