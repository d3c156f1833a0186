/*
 * Describes a notice that presents one gift: the shared display notice, a prefab name, a gift id,
 * a currency reward group, an item reward array and three text fields, plus the fixed controller
 * class name. Only giftId is required; every reference field defaults to null and is omitted from
 * the wire while null, so a reader must expect any of them to be absent.
 */
namespace Belsavel
{
  namespace Game.DisplayNotice
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppDynamicSingleGiftNoticeMessage")]
    public partial class AppDynamicSingleGiftNoticeMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.DisplayNotice.INoticeMessage
    {
      private global::Belsavel.DisplayNotice.DisplayNoticeMessage _displayNotice = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"displayNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.DisplayNotice.DisplayNoticeMessage displayNotice
      {
        get { return _displayNotice; }
        set { _displayNotice = value; }
      }

      /// <summary>
      /// Tag 2 here, while the basic and world event notices put prefabName at tag 4; the tags only
      /// have to match the peer's schema for this one message type.
      /// </summary>
      private string _prefabName = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"prefabName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string prefabName
      {
        get { return _prefabName; }
        set { _prefabName = value; }
      }

      /// <summary>
      /// Required, so a zero id is still written and read back as zero rather than skipped.
      /// </summary>
      private int _giftId = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"giftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int giftId
      {
        get { return _giftId; }
        set { _giftId = value; }
      }

      private global::Belsavel.Currency.GameCurrencyAmountGroupMessage _currencyGroupReward = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"currencyGroupReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Currency.GameCurrencyAmountGroupMessage currencyGroupReward
      {
        get { return _currencyGroupReward; }
        set { _currencyGroupReward = value; }
      }

      /// <summary>
      /// An empty array puts nothing on the wire, so after a round trip this can come back null
      /// rather than empty; check for null before iterating.
      /// </summary>
      private global::Belsavel.Items.ItemQuantityMessage[] _itemRewards = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"itemRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Items.ItemQuantityMessage[] itemRewards
      {
        get { return _itemRewards; }
        set { _itemRewards = value; }
      }

      private string _headerText = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"headerText", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string headerText
      {
        get { return _headerText; }
        set { _headerText = value; }
      }

      private string _bodyText = null;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"bodyText", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string bodyText
      {
        get { return _bodyText; }
        set { _bodyText = value; }
      }

      private string _mainActionText = null;
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"mainActionText", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string mainActionText
      {
        get { return _mainActionText; }
        set { _mainActionText = value; }
      }

      /// <summary>
      /// Not serialized; the string names the controller class for this notice type and is checked
      /// by neither the compiler nor the serializer.
      /// </summary>
      public string ControllerNamespaceAndClassName
      {
        get { return "Belsavel.Game.DisplayNotice.AppDynamicSingleGiftNoticeViewController"; }
      }

    }

  }
}
