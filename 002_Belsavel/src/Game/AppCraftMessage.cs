/*
 * Wraps a shared CraftMessage in a protobuf-net contract and adds app-level unlock data: mastery
 * stars, city hall level, a thumbnail and a tutorial flag. It also offers product helpers that
 * return 0 when the base craft or its product is missing. The serialized _baseCraft property and
 * the read-only BaseCraft accessor share one backing field, so both see the same object.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppCraftMessage")]
    public partial class AppCraftMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Crafting.ICraftMessage
    {
      private global::Belsavel.Crafting.CraftMessage __baseCraft = null;
      /// <summary>
      /// Tag 1 is optional, so a message without it leaves the field null; every helper below
      /// checks for that before reading product.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"baseCraft", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Crafting.CraftMessage _baseCraft
      {
        get { return __baseCraft; }
        set { __baseCraft = value; }
      }

      private int _requiredMasteryStars = default(int);
      /// <summary>
      /// IsRequired makes protobuf-net write this value even when it is zero, and TwosComplement
      /// stores it as a plain varint, so a negative value takes ten bytes.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"requiredMasteryStars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int requiredMasteryStars
      {
        get { return _requiredMasteryStars; }
        set { _requiredMasteryStars = value; }
      }

      private int _requiredCityHallLevel = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"requiredCityHallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int requiredCityHallLevel
      {
        get { return _requiredCityHallLevel; }
        set { _requiredCityHallLevel = value; }
      }

      private string _thumbnail = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"thumbnail", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string thumbnail
      {
        get { return _thumbnail; }
        set { _thumbnail = value; }
      }

      private bool _isTutorial = default(bool);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"isTutorial", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isTutorial
      {
        get { return _isTutorial; }
        set { _isTutorial = value; }
      }

      public global::Belsavel.Crafting.CraftMessage BaseCraft
      {
        get { return __baseCraft; }
      }

      /// <summary>
      /// Both checks are needed: a missing base craft and a base craft without a product both count
      /// as no product.
      /// </summary>
      public bool HasProduct()
      {
        return __baseCraft != null && __baseCraft.product != null;
      }

      /// <summary>
      /// 0 for a craft without a product.
      /// </summary>
      public int ProductItemId
      {
        get { return HasProduct() ? __baseCraft.product.itemId : 0; }
      }

      /// <summary>
      /// Like ProductItemId, this returns 0 instead of throwing when HasProduct is false; for a
      /// product with quantity 3 it returns 3.
      /// </summary>
      public int ProductItemQuantity
      {
        get { return HasProduct() ? __baseCraft.product.quantity : 0; }
      }

    }

  }
}
