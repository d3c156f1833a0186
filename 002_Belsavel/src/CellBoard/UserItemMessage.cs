/*
 * Pairs an item id with a count as a protobuf-net contract. Unlike the other messages here it does
 * not derive from ProtobufMessage, and UserItemDictionaryMessage stores these under int keys.
 */
namespace Belsavel
{
  namespace CellBoard
  {
    /// <summary>
    /// One kind of item in the player's storage: 1 itemId, 2 count.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserItemMessage")]
    public partial class UserItemMessage
    {
      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      private int _count = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int count
      {
        get { return _count; }
        set { _count = value; }
      }

      public UserItemMessage()
      {
      }

      /// <summary>
      /// Writes the backing fields directly. Both values are required on the wire, so a count of 0
      /// is still sent.
      /// </summary>
      public UserItemMessage(int itemId, int count)
      {
        _itemId = itemId;
        _count = count;
      }

    }

  }
}
