/*
 * A protobuf-net message for an icon ad. It holds an image url as required tag 2, which defaults
 * to empty, and a dialog ad as optional tag 1, which reuses the dialog item message.
 */
namespace Belsavel
{
  namespace Ads
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PromotionAdIconItemMessage")]
    public partial class PromotionAdIconItemMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Optional and null by default, so callers must check it before use.
      /// </summary>
      private global::Belsavel.Ads.PromotionAdDialogItemMessage _dialogAd = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dialogAd", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Ads.PromotionAdDialogItemMessage dialogAd
      {
        get { return _dialogAd; }
        set { _dialogAd = value; }
      }

      private string _imageUrl = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"imageUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string imageUrl
      {
        get { return _imageUrl; }
        set { _imageUrl = value; }
      }

    }

  }
}
