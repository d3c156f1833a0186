namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ProgressionHintListMessage")]
    public partial class ProgressionHintListMessage : global::Belsavel.Core.Protobuf.ProtobufList<global::Belsavel.Game.ProgressionHintMessage>
    {
    }

  }
}
