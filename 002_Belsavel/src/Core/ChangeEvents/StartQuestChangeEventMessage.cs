/*
 * Protobuf change-event message naming a single questId after the shared ChangeEventMessage
 * header. It can be built empty or through the one-argument constructor.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StartQuestChangeEventMessage")]
    public partial class StartQuestChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _questId = default(int);
      /// <summary>
      /// Because questId is required, it is written even when it is 0, and a negative id is encoded
      /// as a ten-byte varint.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"questId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int questId
      {
        get { return _questId; }
        set { _questId = value; }
      }

      public StartQuestChangeEventMessage() {}

      /// <summary>
      /// Only questId is set; the header remains the default instance from the field initializer.
      /// </summary>
      public StartQuestChangeEventMessage(int questId)
      {
        _questId = questId;
      }

    }

  }
}
