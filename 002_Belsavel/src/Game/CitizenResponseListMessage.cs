namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CitizenResponseListMessage")]
    public partial class CitizenResponseListMessage : global::Belsavel.Core.Protobuf.ProtobufList<global::Belsavel.Game.CitizenResponseMessage>
    {
    }

  }
}
