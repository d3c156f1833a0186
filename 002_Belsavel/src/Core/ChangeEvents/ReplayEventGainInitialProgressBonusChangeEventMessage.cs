/*
 * Protobuf message for a change event with five integer fields (bonusAmount, eventId, startTime,
 * userLevel and league) next to the shared ChangeEventMessage header at tag 1. The class declares
 * no constructors, so callers build it with the implicit parameterless one and fill each property
 * through its setter. Every integer is 0 until it is set.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplayEventGainInitialProgressBonusChangeEventMessage")]
    public partial class ReplayEventGainInitialProgressBonusChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// Non-null by default, so IChangeEvent users get a header without a null check unless
      /// someone assigns null.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _bonusAmount = default(int);
      /// <summary>
      /// IsRequired puts the value on the wire even when it is 0. TwosComplement encodes it as a
      /// plain varint, so a negative value costs ten bytes.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bonusAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int bonusAmount
      {
        get { return _bonusAmount; }
        set { _bonusAmount = value; }
      }

      private int _eventId = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int eventId
      {
        get { return _eventId; }
        set { _eventId = value; }
      }

      private int _startTime = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int startTime
      {
        get { return _startTime; }
        set { _startTime = value; }
      }

      private int _userLevel = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"userLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int userLevel
      {
        get { return _userLevel; }
        set { _userLevel = value; }
      }

      private int _league = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"league", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int league
      {
        get { return _league; }
        set { _league = value; }
      }

    }

  }
}
