/*
 * Protobuf change-event message holding a single required integer, week, at tag 2 beside the
 * ChangeEventMessage header at tag 1. There is no explicit constructor, so week is 0 until set.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplayEventIntroDialogSeenChangeEventMessage")]
    public partial class ReplayEventIntroDialogSeenChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _week = default(int);
      /// <summary>
      /// Because week is required, it is serialized even when it is 0, so tag 2 is always present
      /// in the encoding.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"week", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int week
      {
        get { return _week; }
        set { _week = value; }
      }

    }

  }
}
