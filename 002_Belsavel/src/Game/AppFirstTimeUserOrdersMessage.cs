namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppFirstTimeUserOrdersMessage")]
    public partial class AppFirstTimeUserOrdersMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<int, global::Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage>
    {
    }

  }
}
