/*
 * A player's side shop as a message: the owner's profile id, a list of SaleItemMessage entries, a
 * digest and a slot count.
 */
namespace Belsavel
{
  namespace Game.Trade
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SideShopMessage")]
    public partial class SideShopMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string _profileId = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"profileId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string profileId
      {
        get { return _profileId; }
        set { _profileId = value; }
      }

      /// <summary>
      /// Starts as an empty list, so callers can add entries without a null check. The setter can
      /// still replace it with null, and readers then get null back.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.Game.Trade.SaleItemMessage> _saleItems = new global::System.Collections.Generic.List<global::Belsavel.Game.Trade.SaleItemMessage>();
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"saleItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Game.Trade.SaleItemMessage> saleItems
      {
        get { return _saleItems; }
        set { _saleItems = value; }
      }

      private string _digest = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"digest", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string digest
      {
        get { return _digest; }
        set { _digest = value; }
      }

      /// <summary>
      /// Required, so a shop with zero slots still writes 0. The count is stored separately from
      /// saleItems.Count, so the two values can differ.
      /// </summary>
      private int _slotQuantity = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"slotQuantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int slotQuantity
      {
        get { return _slotQuantity; }
        set { _slotQuantity = value; }
      }

    }

  }
}
