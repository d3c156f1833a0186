namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppRepairOrderSetEntityListMessage")]
    public partial class AppRepairOrderSetEntityListMessage : global::Belsavel.Core.Protobuf.ProtobufList<global::Belsavel.Game.AppRepairOrderSetEntityMessage>
    {
    }

  }
}
