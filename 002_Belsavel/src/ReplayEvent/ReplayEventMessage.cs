/*
 * Describes one replay event: its id and name, a start and end time, a minimum level, three
 * tutorial ids, and four optional nested blocks for rewards, display info, payer buckets and
 * performance-tier rewards. The scalars are required and always written, while the nested blocks
 * start null and are only sent once assigned. A ReplayEventListMessage holds a sequence of these.
 */
namespace Belsavel
{
  namespace ReplayEvent
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplayEventMessage")]
    public partial class ReplayEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// A required varint; a new event has id 0, which is written like any other value.
      /// </summary>
      private int _eventId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int eventId
      {
        get { return _eventId; }
        set { _eventId = value; }
      }

      private string _name = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }

      /// <summary>
      /// Times are longs sent as varints, and the unit is not fixed here. A value below 2^35 fits
      /// in five bytes, and a negative one takes ten.
      /// </summary>
      private long _startTime = default(long);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long startTime
      {
        get { return _startTime; }
        set { _startTime = value; }
      }

      /// <summary>
      /// Nothing here checks that endTime is at or after startTime; both are stored exactly as
      /// assigned.
      /// </summary>
      private long _endTime = default(long);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long endTime
      {
        get { return _endTime; }
        set { _endTime = value; }
      }

      /// <summary>
      /// minLevel defaults to 0 and has no range check in this class.
      /// </summary>
      private int _minLevel = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"minLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minLevel
      {
        get { return _minLevel; }
        set { _minLevel = value; }
      }

      /// <summary>
      /// Optional; if left null it is not written, and a reader then keeps null, so consumers need
      /// a null check before reading rewards.
      /// </summary>
      private global::Belsavel.ReplayEvent.ReplayEventRewardsMessage _rewards = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.ReplayEvent.ReplayEventRewardsMessage rewards
      {
        get { return _rewards; }
        set { _rewards = value; }
      }

      /// <summary>
      /// Follows the same optional pattern as rewards and holds the ReplayEventDisplayInfoMessage
      /// with its dictionaries and help lists.
      /// </summary>
      private global::Belsavel.ReplayEvent.ReplayEventDisplayInfoMessage _displayInfo = null;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"displayInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.ReplayEvent.ReplayEventDisplayInfoMessage displayInfo
      {
        get { return _displayInfo; }
        set { _displayInfo = value; }
      }

      private global::Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage _replayEventPayerBuckets = null;
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"replayEventPayerBuckets", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage replayEventPayerBuckets
      {
        get { return _replayEventPayerBuckets; }
        set { _replayEventPayerBuckets = value; }
      }

      /// <summary>
      /// The three tutorial ids at tags 9 to 11 are required ints, so an event with no tutorial
      /// still sends 0 for each.
      /// </summary>
      private int _worldMapTutorialId = default(int);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"worldMapTutorialId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int worldMapTutorialId
      {
        get { return _worldMapTutorialId; }
        set { _worldMapTutorialId = value; }
      }

      private int _inGameTutorialId = default(int);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"inGameTutorialId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int inGameTutorialId
      {
        get { return _inGameTutorialId; }
        set { _inGameTutorialId = value; }
      }

      private int _giveFreeTokensTutorialId = default(int);
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"giveFreeTokensTutorialId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int giveFreeTokensTutorialId
      {
        get { return _giveFreeTokensTutorialId; }
        set { _giveFreeTokensTutorialId = value; }
      }

      /// <summary>
      /// Tag 12 follows giveFreeTokensTutorialId with no gap; like the other nested blocks, it
      /// starts null and is omitted while null.
      /// </summary>
      private global::Belsavel.ReplayEvent.ReplayEventPerformanceTiersRewardsMessage _performanceTiersRewards = null;
      [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"performanceTiersRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.ReplayEvent.ReplayEventPerformanceTiersRewardsMessage performanceTiersRewards
      {
        get { return _performanceTiersRewards; }
        set { _performanceTiersRewards = value; }
      }

    }

  }
}
