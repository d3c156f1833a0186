/*
 * Describes one category slot for protobuf-net: a base CategorySlotMessage at tag 1, the slot's
 * item ids and child slot ids as repeated ints, and two required scalars. The underscored
 * properties are the ones the serializer reads and writes. BaseCategorySlot and
 * CategorySubcategoryPairs give read-only access through that same base field.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppCategorySlotMessage")]
    public partial class AppCategorySlotMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Market.ICategorySlotMessage
    {
      /// <summary>
      /// Starts null and stays null when tag 1 is absent, so BaseCategorySlot can return null.
      /// </summary>
      private global::Belsavel.Market.CategorySlotMessage __baseCategorySlot = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"baseCategorySlot", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Market.CategorySlotMessage _baseCategorySlot
      {
        get { return __baseCategorySlot; }
        set { __baseCategorySlot = value; }
      }

      /// <summary>
      /// Starts as an empty list, so a missing tag 2 gives an empty list rather than null. With no
      /// packing, [5, 7] is written as 0x10 5 0x10 7, four bytes.
      /// </summary>
      private global::System.Collections.Generic.List<int> __itemIds = new global::System.Collections.Generic.List<int>();
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> _itemIds
      {
        get { return __itemIds; }
        set { __itemIds = value; }
      }

      /// <summary>
      /// Child slots travel only as ids. _subcategories is ProtoIgnore'd, but as a public field
      /// without NonSerialized it would still be included by [Serializable]-based formatters.
      /// </summary>
      private global::System.Collections.Generic.List<int> _subCategorySlotIds = new global::System.Collections.Generic.List<int>();
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"subCategorySlotIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> subCategorySlotIds
      {
        get { return _subCategorySlotIds; }
        set { _subCategorySlotIds = value; }
      }

      private bool _isToplevel = default(bool);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"isToplevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isToplevel
      {
        get { return _isToplevel; }
        set { _isToplevel = value; }
      }

      private int _storageType = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"storageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int storageType
      {
        get { return _storageType; }
        set { _storageType = value; }
      }

      public global::Belsavel.Market.CategorySlotMessage BaseCategorySlot
      {
        get { return __baseCategorySlot; }
      }

      public global::Belsavel.Market.CategorySubcategoryPairMessage[] CategorySubcategoryPairs
      {
        // Reads through the base slot with no null check, so a message without tag 1 makes this
        // access throw a NullReferenceException.
        get { return __baseCategorySlot.categorySubcategoryPairs; }
      }

      /// <summary>
      /// The subcategory slots, resolved from subCategorySlotIds on first use; not sent.
      /// </summary>
      [global::ProtoBuf.ProtoIgnore]
      public global::System.Collections.Generic.List<AppCategorySlotMessage> _subcategories;

    }

  }
}
