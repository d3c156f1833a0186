/*
 * Describes sending a gift to profiles as a change event: a ChangeEventMessage header at tag 1,
 * recipient profile ids at tag 2 and a required gift item id at tag 3. The payload pairs a list
 * with one int, so one event covers many recipients but a single item.
 */
namespace Belsavel
{
  namespace Social.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendGiftChangeEventMessage")]
    public partial class SendGiftChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// Explicit because the two-argument constructor would otherwise remove the parameterless
      /// one.
      /// </summary>
      public SendGiftChangeEventMessage()
      {
      }

      /// <summary>
      /// The list is kept by reference while the int is copied by value; the header still comes
      /// from its field initializer.
      /// </summary>
      public SendGiftChangeEventMessage(global::System.Collections.Generic.List<string> toProfileIds, int giftItemId)
      {
        this.toProfileIds = toProfileIds;
        this.giftItemId = giftItemId;
      }

      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private global::System.Collections.Generic.List<string> _toProfileIds = new global::System.Collections.Generic.List<string>();
      [global::ProtoBuf.ProtoMember(2, Name=@"toProfileIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<string> toProfileIds
      {
        get { return _toProfileIds; }
        set { _toProfileIds = value; }
      }

      /// <summary>
      /// Required, so a gift item id of 0 is still written, taking two bytes for the key and value.
      /// </summary>
      private int _giftItemId = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"giftItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int giftItemId
      {
        get { return _giftItemId; }
        set { _giftItemId = value; }
      }

    }

  }
}
