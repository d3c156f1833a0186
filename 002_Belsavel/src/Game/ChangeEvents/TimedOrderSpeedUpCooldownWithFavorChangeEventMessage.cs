/*
 * Speeds up a timed order cooldown by paying favor, carrying the amount under tag 2 next to the
 * base ChangeEventMessage under tag 1.
 */
namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TimedOrderSpeedUpCooldownWithFavorChangeEventMessage")]
    public partial class TimedOrderSpeedUpCooldownWithFavorChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _favorAmount = default(int);
      /// <summary>
      /// IsRequired forces the amount onto the wire even at 0. TwosComplement makes it a plain
      /// varint, so negative amounts would cost ten bytes.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"favorAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int favorAmount
      {
        get { return _favorAmount; }
        set { _favorAmount = value; }
      }

      public TimedOrderSpeedUpCooldownWithFavorChangeEventMessage() {}

      /// <summary>
      /// Example: passing 30 leaves favorAmount 30 and a fresh base event.
      /// </summary>
      public TimedOrderSpeedUpCooldownWithFavorChangeEventMessage(int favorAmount)
      {
        _favorAmount = favorAmount;
      }

    }

  }
}
