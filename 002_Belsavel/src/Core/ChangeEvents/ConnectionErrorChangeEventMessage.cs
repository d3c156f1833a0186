/*
 * An event carrying an optional text payload alongside the shared ChangeEventMessage header in tag
 * 1.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConnectionErrorChangeEventMessage")]
    public partial class ConnectionErrorChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      /// <summary>
      /// Optional and null by default. protobuf-net omits a null string, so a reader gets null when
      /// no payload was set.
      /// </summary>
      private string _payload = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string payload
      {
        get { return _payload; }
        set { _payload = value; }
      }

      public ConnectionErrorChangeEventMessage() {}

      /// <summary>
      /// Stores the given text as is, null included; the header comes from the field initializer.
      /// </summary>
      public ConnectionErrorChangeEventMessage(string payload)
      {
        _payload = payload;
      }

    }

  }
}
