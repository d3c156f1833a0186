/*
 * Protobuf change-event message holding questId, taskIndex and skipCost after the
 * ChangeEventMessage header. The three-argument constructor sets all three together and leaves the
 * default header in place.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkipQuestTaskChangeEventMessage")]
    public partial class SkipQuestTaskChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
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

      private int _taskIndex = default(int);
      /// <summary>
      /// taskIndex is stored as given. This class does not check it against any task count, and a
      /// negative index is still encoded.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"taskIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int taskIndex
      {
        get { return _taskIndex; }
        set { _taskIndex = value; }
      }

      private int _skipCost = default(int);
      /// <summary>
      /// skipCost is passed in by the caller and not derived in this class, so whatever value the
      /// caller supplies, including 0, is what gets serialized.
      /// </summary>
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"skipCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int skipCost
      {
        get { return _skipCost; }
        set { _skipCost = value; }
      }

      public SkipQuestTaskChangeEventMessage() {}

      public SkipQuestTaskChangeEventMessage(int questId, int taskIndex, int skipCost)
      {
        _questId = questId;
        _taskIndex = taskIndex;
        _skipCost = skipCost;
      }

    }

  }
}
