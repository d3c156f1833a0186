/*
 * Adds an item category, a subcategory, a completed order count and a handler type name to a
 * shared ItemLootMessage, serialized by protobuf-net under tags 1 to 5. The shared loot is written
 * through _sharedItemLoot and read through SharedItemLoot, with one field behind both.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppItemLootMessage")]
    public partial class AppItemLootMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.Loot.ItemLootMessage __sharedItemLoot = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sharedItemLoot", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Loot.ItemLootMessage _sharedItemLoot
      {
        get { return __sharedItemLoot; }
        set { __sharedItemLoot = value; }
      }

      private int _itemCategory = default(int);
      /// <summary>
      /// Category and subcategory are raw ints on the wire; nothing in this class ties them to any
      /// enumeration or checks their range.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemCategory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemCategory
      {
        get { return _itemCategory; }
        set { _itemCategory = value; }
      }

      private int _itemSubcategory = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"itemSubcategory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemSubcategory
      {
        get { return _itemSubcategory; }
        set { _itemSubcategory = value; }
      }

      private int _completedOrderCount = default(int);
      /// <summary>
      /// Required, so a count of zero is written rather than omitted, and a reader cannot tell a
      /// missing tag from a real zero.
      /// </summary>
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"completedOrderCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int completedOrderCount
      {
        get { return _completedOrderCount; }
        set { _completedOrderCount = value; }
      }

      private string _handlerType = null;
      /// <summary>
      /// Optional string: if the tag is absent it stays null, so code that resolves a handler from
      /// this name must handle null.
      /// </summary>
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"handlerType", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string handlerType
      {
        get { return _handlerType; }
        set { _handlerType = value; }
      }

      public global::Belsavel.Loot.ItemLootMessage SharedItemLoot
      {
        get { return __sharedItemLoot; }
      }

    }

  }
}
