namespace Belsavel
{
  namespace Core.GameContext
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QuestDictionaryMessage")]
    public partial class QuestDictionaryMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<int, global::Belsavel.Core.GameContext.QuestMessage>
    {
    }

  }
}
