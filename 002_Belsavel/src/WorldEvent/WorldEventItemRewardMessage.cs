/*
 * A protobuf-net contract for one item reward: an item id, a quantity and an unlock flag, written
 * as fields 1 to 3, all marked required. WorldEventMessage carries arrays of these as its user and
 * community rewards.
 */
namespace Belsavel
{
  namespace WorldEvent
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldEventItemRewardMessage")]
    public partial class WorldEventItemRewardMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// protobuf-net needs this parameterless constructor to create the object before filling its
      /// fields during deserialization.
      /// </summary>
      public WorldEventItemRewardMessage()
      {
      }

      public WorldEventItemRewardMessage(int itemId, int itemQuantity, bool isUnlock)
      {
        this.itemId = itemId;
        this.itemQuantity = itemQuantity;
        this.isUnlock = isUnlock;
      }

      private int _itemId = default(int);
      /// <summary>
      /// The number, not the property name, identifies the field on the wire, so renumbering or
      /// reusing 1 to 3 would break reading data written before the change.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      private int _itemQuantity = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemQuantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemQuantity
      {
        get { return _itemQuantity; }
        set { _itemQuantity = value; }
      }

      private bool _isUnlock = default(bool);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"isUnlock", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isUnlock
      {
        get { return _isUnlock; }
        set { _isUnlock = value; }
      }

    }

  }
}
