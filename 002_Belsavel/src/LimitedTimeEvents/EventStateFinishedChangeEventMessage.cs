/*
 * A change event that carries an event id and an integer eventState, along with the shared
 * ChangeEventMessage in field 1. Unlike the request envelopes, ChangeEventMessage starts as a new
 * instance, so it is present and written by default even though it is not marked required.
 */
namespace Belsavel
{
  namespace LimitedTimeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EventStateFinishedChangeEventMessage")]
    public partial class EventStateFinishedChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _eventId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int eventId
      {
        get { return _eventId; }
        set { _eventId = value; }
      }

      /// <summary>
      /// eventState is a plain int rather than an enum, so this type accepts and writes any value
      /// without checking it.
      /// </summary>
      private int _eventState = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"eventState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int eventState
      {
        get { return _eventState; }
        set { _eventState = value; }
      }

    }

  }
}
