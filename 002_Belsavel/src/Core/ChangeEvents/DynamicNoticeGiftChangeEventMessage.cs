/*
 * Carries a gift id as a protobuf change event. The generic change-event header goes in field 1
 * and giftId in field 2. The event is built either empty, for deserialization, or directly from an
 * id.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DynamicNoticeGiftChangeEventMessage")]
    public partial class DynamicNoticeGiftChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// Starts as a fresh header, so an event built by either constructor has a non-null
      /// ChangeEventMessage until a caller assigns null, which would leave field 1 out of the
      /// stream.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _giftId = default(int);
      /// <summary>
      /// Marked required, so giftId is written even when it is 0. TwosComplement stores it as a
      /// plain varint, where a negative id costs ten bytes.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"giftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int giftId
      {
        get { return _giftId; }
        set { _giftId = value; }
      }

      public DynamicNoticeGiftChangeEventMessage() {}

      public DynamicNoticeGiftChangeEventMessage(int giftId)
      {
        _giftId = giftId;
      }

    }

  }
}
