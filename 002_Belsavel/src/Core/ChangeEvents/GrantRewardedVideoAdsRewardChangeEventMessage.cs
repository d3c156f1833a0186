/*
 * Describes a granted rewarded-video-ad reward as a protobuf change event: the generic header in
 * field 1 and ten reward fields in fields 2 to 11. With no constructor, a caller creates it empty
 * and fills each property through its setter. The two strings, rewardType and rewardCode, start
 * null and are optional. Every int is required and therefore always written.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GrantRewardedVideoAdsRewardChangeEventMessage")]
    public partial class GrantRewardedVideoAdsRewardChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// A fresh header, so ChangeEventMessage is non-null on a new instance until a caller
      /// reassigns it.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      /// <summary>
      /// Optional and null by default, so field 2 is left out of the stream unless a caller sets a
      /// string.
      /// </summary>
      private string _rewardType = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rewardType", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string rewardType
      {
        get { return _rewardType; }
        set { _rewardType = value; }
      }

      private int _rewardId = default(int);
      /// <summary>
      /// rewardId and every int field after it are marked required, so each is written even at 0.
      /// As varints, a value such as 300 takes two bytes and any negative value takes ten.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"rewardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rewardId
      {
        get { return _rewardId; }
        set { _rewardId = value; }
      }

      private int _quantity = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int quantity
      {
        get { return _quantity; }
        set { _quantity = value; }
      }

      private int _bucketId = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"bucketId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int bucketId
      {
        get { return _bucketId; }
        set { _bucketId = value; }
      }

      /// <summary>
      /// Like rewardType, this is optional and omitted from the stream while null.
      /// </summary>
      private string _rewardCode = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rewardCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string rewardCode
      {
        get { return _rewardCode; }
        set { _rewardCode = value; }
      }

      /// <summary>
      /// Tags here run 1 through 11, all below 16, so every field key in this message fits in a
      /// single byte on the wire.
      /// </summary>
      private int _placementId = default(int);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"placementId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int placementId
      {
        get { return _placementId; }
        set { _placementId = value; }
      }

      private int _sequenceId = default(int);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"sequenceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int sequenceId
      {
        get { return _sequenceId; }
        set { _sequenceId = value; }
      }

      /// <summary>
      /// Held as a signed 32-bit int, so its range ends at 2,147,483,647; a wider value has to be
      /// narrowed before it can be assigned.
      /// </summary>
      private int _startTimestamp = default(int);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"startTimestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int startTimestamp
      {
        get { return _startTimestamp; }
        set { _startTimestamp = value; }
      }

      private int _sequenceIndex = default(int);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"sequenceIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int sequenceIndex
      {
        get { return _sequenceIndex; }
        set { _sequenceIndex = value; }
      }

      private int _rewardTime = default(int);
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"rewardTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rewardTime
      {
        get { return _rewardTime; }
        set { _rewardTime = value; }
      }

    }

  }
}
