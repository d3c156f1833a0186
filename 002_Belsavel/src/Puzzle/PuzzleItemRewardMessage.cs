/*
 * One reward entry pairing an item id with a quantity, both required varint ints at tags 1 and 2.
 */
namespace Belsavel
{
  namespace Puzzle
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PuzzleItemRewardMessage")]
    public partial class PuzzleItemRewardMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      /// <summary>
      /// No range check here; a negative quantity is stored and sent as-is, costing ten bytes on
      /// the wire.
      /// </summary>
      private int _itemQuantity = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemQuantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemQuantity
      {
        get { return _itemQuantity; }
        set { _itemQuantity = value; }
      }

    }

  }
}
