/*
 * The output of a craft: the item produced, its quantity and the xp granted, all required
 * TwosComplement ints at tags 1 to 3. Its first two tags match CraftPartMessage, so the two encode
 * alike for those fields.
 */
namespace Belsavel
{
  namespace Crafting
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CraftProductMessage")]
    public partial class CraftProductMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      private int _quantity = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int quantity
      {
        get { return _quantity; }
        set { _quantity = value; }
      }

      /// <summary>
      /// Required like the others, so an xp of zero is written explicitly.
      /// </summary>
      private int _xp = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int xp
      {
        get { return _xp; }
        set { _xp = value; }
      }

    }

  }
}
