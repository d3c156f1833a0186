/*
 * Protobuf-net contract for a change event reporting that a tutorial was skipped, carrying the
 * tutorial's id at tag 2. Its fields match the completed event one for one, so equal values
 * serialize to identical bytes. The receiving side must therefore know the message type from
 * outside the payload. ChangeEventMessage starts as a new instance.
 */
namespace Belsavel
{
  namespace Tutorials
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TutorialSkippedChangeEventMessage")]
    public partial class TutorialSkippedChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _tutorialId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tutorialId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int tutorialId
      {
        get { return _tutorialId; }
        set { _tutorialId = value; }
      }

    }

  }
}
