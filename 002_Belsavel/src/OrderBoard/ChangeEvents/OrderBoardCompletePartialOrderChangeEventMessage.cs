/*
 * A change event for completing part of the order in a slot, shaped like the full completion event
 * but with a favorAmount at tag 4. That insertion moves lootDropIds to tag 5 and hash to tag 6, so
 * the two event types do not share a wire layout even though most of their field names match.
 * Nothing here derives one value from another.
 */
namespace Belsavel
{
  namespace OrderBoard.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderBoardCompletePartialOrderChangeEventMessage")]
    public partial class OrderBoardCompletePartialOrderChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// Created along with the event; optional on the wire, so it is sent unless set to null.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _slotId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"slotId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int slotId
      {
        get { return _slotId; }
        set { _slotId = value; }
      }

      /// <summary>
      /// Required string that starts empty rather than null.
      /// </summary>
      private string _nextTicketId = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"nextTicketId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string nextTicketId
      {
        get { return _nextTicketId; }
        set { _nextTicketId = value; }
      }

      /// <summary>
      /// Plain varint: 0 is still written, and a negative amount is accepted and takes ten bytes.
      /// </summary>
      private int _favorAmount = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"favorAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int favorAmount
      {
        get { return _favorAmount; }
        set { _favorAmount = value; }
      }

      /// <summary>
      /// Null by default and optional, so the field is missing from the output until a dictionary
      /// is assigned.
      /// </summary>
      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _lootDropIds = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lootDropIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage lootDropIds
      {
        get { return _lootDropIds; }
        set { _lootDropIds = value; }
      }

      /// <summary>
      /// Required and written even when empty; the class neither computes nor checks it.
      /// </summary>
      private string _hash = "";
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"hash", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string hash
      {
        get { return _hash; }
        set { _hash = value; }
      }

    }

  }
}
