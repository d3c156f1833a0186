/*
 * A change event that names one expansion by its int id, sent as tag 2 next to the common base
 * message.
 */
namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClickToFinishExpansionChangeEventMessage")]
    public partial class ClickToFinishExpansionChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// Created eagerly so a new event already carries a base message; deserialized data or the
      /// setter may replace it.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _expansionId = default(int);
      /// <summary>
      /// Required, so id 0 is still written on the wire.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"expansionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int expansionId
      {
        get { return _expansionId; }
        set { _expansionId = value; }
      }

      public ClickToFinishExpansionChangeEventMessage() {}

      /// <summary>
      /// Sets only the id; the base message stays at its fresh defaults.
      /// </summary>
      public ClickToFinishExpansionChangeEventMessage(int expansionId)
      {
        _expansionId = expansionId;
      }

    }

  }
}
