/*
 * A change event that reports a collected revenue total as a 64-bit value next to the common base
 * message.
 */
namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CollectRevenueChangeEventMessage")]
    public partial class CollectRevenueChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// A fresh instance from the start, so callers can fill the base message without creating one
      /// first.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private long _totalRevenue = default(long);
      /// <summary>
      /// A long rather than an int, so totals beyond the int range are kept; required, so a zero
      /// total is still written.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"totalRevenue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long totalRevenue
      {
        get { return _totalRevenue; }
        set { _totalRevenue = value; }
      }

      public CollectRevenueChangeEventMessage() {}

      /// <summary>
      /// Stores only the total; the base message keeps its defaults.
      /// </summary>
      public CollectRevenueChangeEventMessage(long totalRevenue)
      {
        _totalRevenue = totalRevenue;
      }

    }

  }
}
