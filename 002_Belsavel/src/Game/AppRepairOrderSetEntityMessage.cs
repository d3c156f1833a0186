/*
 * Describes one repair order set: its id, a repairable item id, a repeatable item id, an optional
 * reward component and an ordered list of stages, each stage in turn listing its orders. The three
 * ids are required and written even when 0, while the reward is null until assigned.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppRepairOrderSetEntityMessage")]
    public partial class AppRepairOrderSetEntityMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Each stage message also has its own orderSetId field; this class stores the two
      /// independently and does not compare them.
      /// </summary>
      private int _orderSetId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"orderSetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int orderSetId
      {
        get { return _orderSetId; }
        set { _orderSetId = value; }
      }

      private int _repairableItemId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"repairableItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int repairableItemId
      {
        get { return _repairableItemId; }
        set { _repairableItemId = value; }
      }

      /// <summary>
      /// Initialized to an empty list, so stages is never null after construction; deserialized
      /// stages are added to it in wire order. Assigning null through the setter removes that
      /// guarantee.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.Game.AppRepairOrderSetStageEntityMessage> _stages = new global::System.Collections.Generic.List<global::Belsavel.Game.AppRepairOrderSetStageEntityMessage>();
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"stages", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Game.AppRepairOrderSetStageEntityMessage> stages
      {
        get { return _stages; }
        set { _stages = value; }
      }

      private int _repeatableItemId = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"repeatableItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int repeatableItemId
      {
        get { return _repeatableItemId; }
        set { _repeatableItemId = value; }
      }

      private global::Belsavel.EntityComponentSystem.RewardComponentMessage _rewardComponentMessage = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rewardComponentMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.EntityComponentSystem.RewardComponentMessage rewardComponentMessage
      {
        get { return _rewardComponentMessage; }
        set { _rewardComponentMessage = value; }
      }

    }

  }
}
