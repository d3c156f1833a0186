/*
 * Protobuf change-event message carrying a key string and a value string after the
 * ChangeEventMessage header. The class has no constructor of its own.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TrackerChangeEventMessage")]
    public partial class TrackerChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      /// <summary>
      /// Both strings start null and are optional, so an unset key or value is left out of the
      /// encoding and reads back as null.
      /// </summary>
      private string _key = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string key
      {
        get { return _key; }
        set { _key = value; }
      }

      private string _value = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string value
      {
        // Inside this setter, value is the accessor's implicit parameter rather than the property,
        // so the line stores the incoming string instead of reading the property.
        get { return _value; }
        set { _value = value; }
      }

    }

  }
}
