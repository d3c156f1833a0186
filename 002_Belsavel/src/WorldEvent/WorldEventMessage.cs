/*
 * A protobuf-net contract describing one world event: the item and task type it concerns, a
 * minimum level, start, accumulation-end and reward-end times, threshold and reward arrays for
 * single users and for the community, and the texts and image names shown for it. Every scalar and
 * string is marked required, so protobuf-net writes it even when it holds its default value. The
 * arrays are optional repeated fields that stay null when absent. Each property only stores its
 * backing field, and nothing here checks values or keeps related fields consistent, so whoever
 * fills the message owns that.
 */
namespace Belsavel
{
  namespace WorldEvent
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldEventMessage")]
    public partial class WorldEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _id = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }

      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      private int _taskType = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"taskType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int taskType
      {
        get { return _taskType; }
        set { _taskType = value; }
      }

      private int _minLevel = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"minLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minLevel
      {
        get { return _minLevel; }
        set { _minLevel = value; }
      }

      /// <summary>
      /// No check here keeps startTime before endAccumulationTime or endRewardTime; the class
      /// accepts the three longs in any order.
      /// </summary>
      private long _startTime = default(long);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long startTime
      {
        get { return _startTime; }
        set { _startTime = value; }
      }

      private long _endAccumulationTime = default(long);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"endAccumulationTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long endAccumulationTime
      {
        get { return _endAccumulationTime; }
        set { _endAccumulationTime = value; }
      }

      /// <summary>
      /// This repeated field starts as null, and deserializing never assigns it when the data holds
      /// no elements. A message with no thresholds therefore comes back with userThresholds null
      /// rather than an empty int[0], so readers must test for null before taking Length or
      /// indexing.
      /// </summary>
      private int[] _userThresholds = null;
      [global::ProtoBuf.ProtoMember(7, Name=@"userThresholds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] userThresholds
      {
        get { return _userThresholds; }
        set { _userThresholds = value; }
      }

      /// <summary>
      /// Kept in a separate array from userThresholds, and nothing here makes their lengths match,
      /// so an index valid in one may be out of range in the other.
      /// </summary>
      private global::Belsavel.WorldEvent.WorldEventItemRewardMessage[] _userRewards = null;
      [global::ProtoBuf.ProtoMember(8, Name=@"userRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.WorldEvent.WorldEventItemRewardMessage[] userRewards
      {
        get { return _userRewards; }
        set { _userRewards = value; }
      }

      /// <summary>
      /// Optional and null when absent, like the other arrays. TwosComplement is plain varint
      /// encoding, so each negative entry takes ten bytes on the wire.
      /// </summary>
      private int[] _instantCompleteFavorSchedule = null;
      [global::ProtoBuf.ProtoMember(9, Name=@"instantCompleteFavorSchedule", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] instantCompleteFavorSchedule
      {
        get { return _instantCompleteFavorSchedule; }
        set { _instantCompleteFavorSchedule = value; }
      }

      /// <summary>
      /// Required like the other scalars, so an entryCount of 0 is still written rather than left
      /// out.
      /// </summary>
      private int _entryCount = default(int);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"entryCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int entryCount
      {
        get { return _entryCount; }
        set { _entryCount = value; }
      }

      private long _endRewardTime = default(long);
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"endRewardTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long endRewardTime
      {
        get { return _endRewardTime; }
        set { _endRewardTime = value; }
      }

      /// <summary>
      /// These thresholds and communityRewards at field 13 have the same shape as the user pair at
      /// fields 7 and 8, with the same null-when-absent rule.
      /// </summary>
      private int[] _communityThresholds = null;
      [global::ProtoBuf.ProtoMember(12, Name=@"communityThresholds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] communityThresholds
      {
        get { return _communityThresholds; }
        set { _communityThresholds = value; }
      }

      private global::Belsavel.WorldEvent.WorldEventItemRewardMessage[] _communityRewards = null;
      [global::ProtoBuf.ProtoMember(13, Name=@"communityRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.WorldEvent.WorldEventItemRewardMessage[] communityRewards
      {
        get { return _communityRewards; }
        set { _communityRewards = value; }
      }

      /// <summary>
      /// Starts as an empty string rather than null. Because the field is required, it is written
      /// even when empty.
      /// </summary>
      private string _eventName = "";
      [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"eventName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string eventName
      {
        get { return _eventName; }
        set { _eventName = value; }
      }

      private string _worldEventDescriptionText = "";
      [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"worldEventDescriptionText", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string worldEventDescriptionText
      {
        get { return _worldEventDescriptionText; }
        set { _worldEventDescriptionText = value; }
      }

      private string _headerImageName = "";
      [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"headerImageName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string headerImageName
      {
        get { return _headerImageName; }
        set { _headerImageName = value; }
      }

      private string _backgroundImageName = "";
      [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"backgroundImageName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string backgroundImageName
      {
        get { return _backgroundImageName; }
        set { _backgroundImageName = value; }
      }

      /// <summary>
      /// Whatever the name says, field 18 is still required and written on every serialization. Its
      /// number must not be given to a different field.
      /// </summary>
      private string _subHeaderText_DEPRECATED = "";
      [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"subHeaderText_DEPRECATED", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string subHeaderText_DEPRECATED
      {
        get { return _subHeaderText_DEPRECATED; }
        set { _subHeaderText_DEPRECATED = value; }
      }

    }

  }
}
