/*
 * Records whether puzzle hints are on, as a single required bool beside the generic change-event
 * header.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PuzzleHintsChangeEventMessage")]
    public partial class PuzzleHintsChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private bool _hintsEnabled = default(bool);
      /// <summary>
      /// Required, so false is written too, as varint 0, rather than dropped; it stays false until
      /// a setter assigns true.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"hintsEnabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool hintsEnabled
      {
        get { return _hintsEnabled; }
        set { _hintsEnabled = value; }
      }

    }

  }
}
