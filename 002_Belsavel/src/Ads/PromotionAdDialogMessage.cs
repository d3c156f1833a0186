/*
 * A protobuf-net message wrapping the dialog ads as repeated field 1. The array has no IsRequired
 * flag and defaults to null, so readers must handle a null array as well as an empty one.
 */
namespace Belsavel
{
  namespace Ads
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PromotionAdDialogMessage")]
    public partial class PromotionAdDialogMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.Ads.PromotionAdDialogItemMessage[] _ads = null;
      [global::ProtoBuf.ProtoMember(1, Name=@"ads", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Ads.PromotionAdDialogItemMessage[] ads
      {
        get { return _ads; }
        set { _ads = value; }
      }

    }

  }
}
