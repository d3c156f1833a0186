/*
 * Protobuf-net contract for a change event recording a world event prize handed out. It holds the
 * event id, the reward, a threshold, a user count and a forCommunity flag. The five-argument
 * constructor assigns its arguments straight to the properties. The empty constructor lets
 * protobuf-net create instances before filling them from the wire.
 */
namespace Belsavel
{
  namespace WorldEvent.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReceiveWorldEventPrizeChangeEventMessage")]
    public partial class ReceiveWorldEventPrizeChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// Kept so that deserialization and plain new calls still work once the five-argument
      /// constructor exists.
      /// </summary>
      public ReceiveWorldEventPrizeChangeEventMessage()
      {
      }

      public ReceiveWorldEventPrizeChangeEventMessage(int worldEventId, global::Belsavel.WorldEvent.WorldEventItemRewardMessage itemReward, int threshold, int userCount, bool forCommunity)
      {
        this.worldEventId = worldEventId;
        // The reward argument is stored as passed, so passing null leaves itemReward null, and the
        // optional tag 3 is then not written.
        this.itemReward = itemReward;
        this.threshold = threshold;
        this.userCount = userCount;
        this.forCommunity = forCommunity;
      }

      /// <summary>
      /// Neither constructor sets this; it starts as a new ChangeEventMessage, so callers assign or
      /// fill it separately.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _worldEventId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"worldEventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int worldEventId
      {
        get { return _worldEventId; }
        set { _worldEventId = value; }
      }

      private global::Belsavel.WorldEvent.WorldEventItemRewardMessage _itemReward = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.WorldEvent.WorldEventItemRewardMessage itemReward
      {
        get { return _itemReward; }
        set { _itemReward = value; }
      }

      private int _threshold = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"threshold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int threshold
      {
        get { return _threshold; }
        set { _threshold = value; }
      }

      private int _userCount = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"userCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int userCount
      {
        get { return _userCount; }
        set { _userCount = value; }
      }

      /// <summary>
      /// Like every IsRequired bool here, false is still written, so data produced by this class
      /// always contains the field.
      /// </summary>
      private bool _forCommunity = default(bool);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"forCommunity", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool forCommunity
      {
        get { return _forCommunity; }
        set { _forCommunity = value; }
      }

    }

  }
}
