/*
 * Wraps another change event for loot. Field 1 is the header, field 2 a self-describing wrapped
 * message and field 3 an int-to-int dictionary of loot drop ids. The one-argument constructor
 * takes its header from an existing IChangeEvent, while the wrapped message and the dictionary
 * stay null until a caller sets them.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LootChangeEventMessage")]
    public partial class LootChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      /// <summary>
      /// Optional and null by default, so field 2 is omitted unless a wrapped message is assigned.
      /// </summary>
      private global::Belsavel.Core.Protobuf.SelfDescribingProtobufMessage _wrappedChangeEventMessage = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"wrappedChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.SelfDescribingProtobufMessage wrappedChangeEventMessage
      {
        get { return _wrappedChangeEventMessage; }
        set { _wrappedChangeEventMessage = value; }
      }

      /// <summary>
      /// Likewise optional and null by default; field 3 appears only once a dictionary is assigned.
      /// </summary>
      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _lootDropIds = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lootDropIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage lootDropIds
      {
        get { return _lootDropIds; }
        set { _lootDropIds = value; }
      }

      public LootChangeEventMessage() {}

      public LootChangeEventMessage(global::Belsavel.Core.ChangeEvents.IChangeEvent changeEvent)
      {
        // Replaces the fresh header from the field initializer with the one the given event
        // exposes. changeEvent must not be null, or this line throws NullReferenceException.
        _ChangeEventMessage = changeEvent.ChangeEventMessage;
      }

    }

  }
}
