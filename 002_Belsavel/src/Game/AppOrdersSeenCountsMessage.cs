namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppOrdersSeenCountsMessage")]
    public partial class AppOrdersSeenCountsMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<int, int>
    {
    }

  }
}
