/*
 * Protobuf-net contract for a change event that carries a user's new tutorial progress as a nested
 * UserTutorialProgressMessage at tag 2. ChangeEventMessage is created with the object, but
 * progressMessage starts null. It stays null when the writer omits it, so readers must check it
 * before use.
 */
namespace Belsavel
{
  namespace Tutorials
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TutorialProgressUpdatedChangeEventMessage")]
    public partial class TutorialProgressUpdatedChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      /// <summary>
      /// Optional, so a null value is left out when writing.
      /// </summary>
      private global::Belsavel.Tutorials.UserTutorialProgressMessage _progressMessage = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"progressMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Tutorials.UserTutorialProgressMessage progressMessage
      {
        get { return _progressMessage; }
        set { _progressMessage = value; }
      }

    }

  }
}
