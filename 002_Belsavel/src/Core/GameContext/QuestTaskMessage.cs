/*
 * Carries the definition of one quest task as a protobuf-net message. It holds the quest and task
 * slot the task belongs to, its display strings, its type and criteria, and the numbers and item
 * used when it is skipped. It has no behaviour of its own: each member pairs a field with a
 * property whose ProtoMember tag is its identity on the wire. Renumbering or reusing a tag would
 * misread data already written. Required members are written on every serialization, even at their
 * default; optional strings and arrays left null are omitted and read back as null.
 */
namespace Belsavel
{
  namespace Core.GameContext
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QuestTaskMessage")]
    public partial class QuestTaskMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _questId = default(int);
      /// <summary>
      /// questId and taskIndex together name the task. Both are required, so a zero value is still
      /// written.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"questId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int questId
      {
        get { return _questId; }
        set { _questId = value; }
      }

      /// <summary>
      /// A short sent as a plain varint. A negative value would take ten bytes on the wire, because
      /// protobuf varints extend negatives to 64 bits.
      /// </summary>
      private short _taskIndex = default(short);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"taskIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public short taskIndex
      {
        get { return _taskIndex; }
        set { _taskIndex = value; }
      }

      /// <summary>
      /// Optional strings such as this one default to null. A message read without this tag keeps
      /// null, so readers must check for null before use.
      /// </summary>
      private string _text = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string text
      {
        get { return _text; }
        set { _text = value; }
      }

      private string _hint = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hint", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string hint
      {
        get { return _hint; }
        set { _hint = value; }
      }

      private string _image = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"image", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string image
      {
        get { return _image; }
        set { _image = value; }
      }

      private int _taskType = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"taskType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int taskType
      {
        get { return _taskType; }
        set { _taskType = value; }
      }

      /// <summary>
      /// Each criterion is written as a nested, length-prefixed message under tag 7, one entry per
      /// element. A null array writes nothing.
      /// </summary>
      private global::Belsavel.Core.GameContext.QuestCriterionMessage[] _criteria = null;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"criteria", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.GameContext.QuestCriterionMessage[] criteria
      {
        get { return _criteria; }
        set { _criteria = value; }
      }

      /// <summary>
      /// consumed and canAskFriends are required flags, sent even when false.
      /// </summary>
      private bool _consumed = default(bool);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"consumed", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool consumed
      {
        get { return _consumed; }
        set { _consumed = value; }
      }

      private bool _canAskFriends = default(bool);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"canAskFriends", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool canAskFriends
      {
        get { return _canAskFriends; }
        set { _canAskFriends = value; }
      }

      /// <summary>
      /// delta, value and skipCost are required 32-bit ints sent as two's-complement varints, so
      /// each is written even when 0.
      /// </summary>
      private int _delta = default(int);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"delta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int delta
      {
        get { return _delta; }
        set { _delta = value; }
      }

      private int _value = default(int);
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int value
      {
        get { return _value; }
        set { _value = value; }
      }

      private int _skipCost = default(int);
      [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"skipCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int skipCost
      {
        get { return _skipCost; }
        set { _skipCost = value; }
      }

      /// <summary>
      /// action and actionButtonText are optional strings that stay null unless set.
      /// </summary>
      private string _action = null;
      [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string action
      {
        get { return _action; }
        set { _action = value; }
      }

      private string _actionButtonText = null;
      [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"actionButtonText", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string actionButtonText
      {
        get { return _actionButtonText; }
        set { _actionButtonText = value; }
      }

      /// <summary>
      /// skipRewardItemId and skipRewardItemQuantity form a pair. Both are always written, so a 0
      /// id still appears on the wire.
      /// </summary>
      private int _skipRewardItemId = default(int);
      [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"skipRewardItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int skipRewardItemId
      {
        get { return _skipRewardItemId; }
        set { _skipRewardItemId = value; }
      }

      private int _skipRewardItemQuantity = default(int);
      [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"skipRewardItemQuantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int skipRewardItemQuantity
      {
        get { return _skipRewardItemQuantity; }
        set { _skipRewardItemQuantity = value; }
      }

      /// <summary>
      /// Tags 17 to 19 are the highest used here, so a new member needs a number above them that
      /// has never been used.
      /// </summary>
      private string _appHandler = null;
      [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"appHandler", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string appHandler
      {
        get { return _appHandler; }
        set { _appHandler = value; }
      }

      private string _engagementUrl = null;
      [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"engagementUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string engagementUrl
      {
        get { return _engagementUrl; }
        set { _engagementUrl = value; }
      }

      private string _prefabName = null;
      [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"prefabName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string prefabName
      {
        get { return _prefabName; }
        set { _prefabName = value; }
      }

    }

  }
}
