/*
 * Describes, as an IChangeEvent, an item quantity tied to a schedule key and a threshold. It is
 * laid out like the other change events, with a ChangeEventMessage in optional tag 1 and its own
 * values in required tags 2 to 5. scheduleKey is a string and thresholdId an int, the same key
 * types ItemGrantSchedulesMessage and ItemGrantScheduleMessage use for their dictionaries.
 */
namespace Belsavel
{
  namespace Items.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GrantScheduledItemChangeEventMessage")]
    public partial class GrantScheduledItemChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      public GrantScheduledItemChangeEventMessage()
      {
      }

      /// <summary>
      /// Fills the four payload fields only, leaving ChangeEventMessage to its initializer. A null
      /// scheduleKey passed here replaces the empty-string start.
      /// </summary>
      public GrantScheduledItemChangeEventMessage(string scheduleKey, int thresholdId, int itemId, int quantity)
      {
        this.scheduleKey = scheduleKey;
        this.thresholdId = thresholdId;
        this.itemId = itemId;
        this.quantity = quantity;
      }

      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private string _scheduleKey = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"scheduleKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string scheduleKey
      {
        get { return _scheduleKey; }
        set { _scheduleKey = value; }
      }

      private int _thresholdId = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"thresholdId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int thresholdId
      {
        get { return _thresholdId; }
        set { _thresholdId = value; }
      }

      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      /// <summary>
      /// A plain int with no sign or range check, so zero or negative quantities pass through
      /// unchanged.
      /// </summary>
      private int _quantity = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int quantity
      {
        get { return _quantity; }
        set { _quantity = value; }
      }

    }

  }
}
