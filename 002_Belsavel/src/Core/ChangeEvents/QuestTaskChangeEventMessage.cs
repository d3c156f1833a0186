/*
 * Reports progress on one quest task: questId, taskIndex, taskType and a double value beside the
 * generic header, plus a float valueDeprecated at tag 3. The four-argument constructor fills
 * everything except valueDeprecated, and its parameter order differs from the tag order.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QuestTaskChangeEventMessage")]
    public partial class QuestTaskChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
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

      private float _valueDeprecated = default(float);
      /// <summary>
      /// FixedSize stores this float as four bytes. The constructor never sets it, so it stays 0
      /// and, being required, is still written.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"valueDeprecated", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float valueDeprecated
      {
        get { return _valueDeprecated; }
        set { _valueDeprecated = value; }
      }

      private int _taskIndex = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"taskIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int taskIndex
      {
        get { return _taskIndex; }
        set { _taskIndex = value; }
      }

      private int _taskType = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"taskType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int taskType
      {
        get { return _taskType; }
        set { _taskType = value; }
      }

      private double _value = default(double);
      /// <summary>
      /// FixedSize stores the double as eight bytes at tag 6, independent of the tag-3 float.
      /// </summary>
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public double value
      {
        get { return _value; }
        // Inside this setter, value is the implicit setter parameter, not the property, so this
        // line stores the incoming number.
        set { _value = value; }
      }

      public QuestTaskChangeEventMessage() {}

      public QuestTaskChangeEventMessage(int questId, double value, int taskIndex, int taskType)
      {
        _questId = questId;
        // Here value is the constructor parameter, which shadows the property. For example, new
        // QuestTaskChangeEventMessage(7, 2.5, 1, 3) gives questId 7, value 2.5, taskIndex 1,
        // taskType 3 and valueDeprecated 0.
        _value = value;
        _taskIndex = taskIndex;
        _taskType = taskType;
      }

    }

  }
}
