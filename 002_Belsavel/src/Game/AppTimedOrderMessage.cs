/*
 * Holds one timed order: an item-requirement component, null until assigned, and a coin reward
 * that is required and written even when 0. AppTimedOrderSetMessage groups these in its orders
 * list.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppTimedOrderMessage")]
    public partial class AppTimedOrderMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.EntityComponentSystem.ItemRequirementComponentMessage _itemRequirementComponentMessage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemRequirementComponentMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.EntityComponentSystem.ItemRequirementComponentMessage itemRequirementComponentMessage
      {
        get { return _itemRequirementComponentMessage; }
        set { _itemRequirementComponentMessage = value; }
      }

      /// <summary>
      /// Stored as a varint: a reward of 1000 takes two bytes, while any negative value takes ten.
      /// </summary>
      private int _coinReward = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"coinReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int coinReward
      {
        get { return _coinReward; }
        set { _coinReward = value; }
      }

    }

  }
}
