[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QuestRewardsMessage")]
public partial class QuestRewardsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
{
}
