namespace Belsavel
{
  namespace Game.WorldEvent
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppWorldEventBadgingMapMessage")]
    public partial class AppWorldEventBadgingMapMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<string, global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage>
    {
    }

  }
}
