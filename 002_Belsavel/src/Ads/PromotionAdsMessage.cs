/*
 * A protobuf-net message holding the three kinds of promotion ad content: the menu at tag 1, the
 * dialog at tag 2 and the news icon at tag 3. Each part is an optional nested message that stays
 * null when absent, so readers must check each one before use.
 */
namespace Belsavel
{
  namespace Ads
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PromotionAdsMessage")]
    public partial class PromotionAdsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Tag 1; null unless the message carries menu data.
      /// </summary>
      private global::Belsavel.Ads.PromotionAdMenuMessage _menu = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"menu", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Ads.PromotionAdMenuMessage menu
      {
        get { return _menu; }
        set { _menu = value; }
      }

      /// <summary>
      /// Tag 2; null unless the message carries dialog ads.
      /// </summary>
      private global::Belsavel.Ads.PromotionAdDialogMessage _dialog = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dialog", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Ads.PromotionAdDialogMessage dialog
      {
        get { return _dialog; }
        set { _dialog = value; }
      }

      /// <summary>
      /// Tag 3; null unless the message carries icon ads.
      /// </summary>
      private global::Belsavel.Ads.PromotionAdIconMessage _newsIcon = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"newsIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Ads.PromotionAdIconMessage newsIcon
      {
        get { return _newsIcon; }
        set { _newsIcon = value; }
      }

    }

  }
}
