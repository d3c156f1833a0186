/*
 * An event naming a quest by id together with a reward cost, both required varints, behind the
 * shared ChangeEventMessage header in tag 1.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CompleteExpiredQuestChangeEventMessage")]
    public partial class CompleteExpiredQuestChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _questId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"questId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int questId
      {
        get { return _questId; }
        set { _questId = value; }
      }

      /// <summary>
      /// Required, so a cost of zero is still written. The class places no bounds on the value.
      /// </summary>
      private int _rewardCost = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"rewardCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rewardCost
      {
        get { return _rewardCost; }
        set { _rewardCost = value; }
      }

      /// <summary>
      /// Used by protobuf-net when reading; questId and rewardCost start at zero.
      /// </summary>
      public CompleteExpiredQuestChangeEventMessage() {}

      /// <summary>
      /// Sets the two payload values and leaves the header as the instance made by the field
      /// initializer.
      /// </summary>
      public CompleteExpiredQuestChangeEventMessage(int questId, int rewardCost)
      {
        _questId = questId;
        _rewardCost = rewardCost;
      }

    }

  }
}
