/*
 * A protobuf-net message wrapping the icon ads as repeated field 1. The array defaults to null, so
 * readers must handle null as well as an empty array.
 */
namespace Belsavel
{
  namespace Ads
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PromotionAdIconMessage")]
    public partial class PromotionAdIconMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.Ads.PromotionAdIconItemMessage[] _ads = null;
      [global::ProtoBuf.ProtoMember(1, Name=@"ads", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Ads.PromotionAdIconItemMessage[] ads
      {
        get { return _ads; }
        set { _ads = value; }
      }

    }

  }
}
