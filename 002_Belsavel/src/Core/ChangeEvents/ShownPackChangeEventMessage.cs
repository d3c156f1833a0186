/*
 * Protobuf change-event message recording a packId and a seenTime after the shared
 * ChangeEventMessage header. Both payload fields are required, and the class has no constructor
 * besides the implicit one.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShownPackChangeEventMessage")]
    public partial class ShownPackChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _packId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"packId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int packId
      {
        get { return _packId; }
        set { _packId = value; }
      }

      /// <summary>
      /// seenTime is a long, unlike the int fields elsewhere. TwosComplement still encodes it as a
      /// varint, and because it is required it is written even when it is 0.
      /// </summary>
      private long _seenTime = default(long);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"seenTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long seenTime
      {
        get { return _seenTime; }
        set { _seenTime = value; }
      }

    }

  }
}
