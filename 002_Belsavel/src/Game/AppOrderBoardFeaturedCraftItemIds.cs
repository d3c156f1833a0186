namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppOrderBoardFeaturedCraftItemIds")]
    public partial class AppOrderBoardFeaturedCraftItemIds : global::Belsavel.Core.Protobuf.ProtobufDictionary<int, int>
    {
    }

  }
}
