namespace Belsavel
{
  namespace Core.GameContext
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SharedQuestProgressMapMessage")]
    public partial class SharedQuestProgressMapMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<int, global::Belsavel.Core.GameContext.QuestProgressMessage>
    {
    }

  }
}
