/*
 * Serializable protobuf message for a change event that carries one integer, sourceId, alongside
 * the ChangeEventMessage header that every IChangeEvent exposes.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReachGateChangeEventMessage")]
    public partial class ReachGateChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// Created eagerly so that a new event always has a header to read. The setter accepts null,
      /// and a null value means field 1 is simply not written.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _sourceId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sourceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int sourceId
      {
        get { return _sourceId; }
        set { _sourceId = value; }
      }

      public ReachGateChangeEventMessage() {}

      /// <summary>
      /// Sets only sourceId; the header keeps the default instance from the field initializer.
      /// </summary>
      public ReachGateChangeEventMessage(int sourceId)
      {
        _sourceId = sourceId;
      }

    }

  }
}
