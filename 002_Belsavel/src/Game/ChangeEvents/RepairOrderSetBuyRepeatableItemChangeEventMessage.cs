/*
 * Records, for one map cell, the purchase of a repeatable item during a repair order set stage,
 * with the quantity bought and the favor paid. The cell id sits inside a nested
 * CellChangeEventMessage that also holds the base ChangeEventMessage. The read-only
 * ChangeEventMessage and CellChangeEventMessage properties both read through that one field, so
 * replacing it through the setter changes what they return. Tags 1 to 4 define the wire layout.
 */
namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RepairOrderSetBuyRepeatableItemChangeEventMessage")]
    public partial class RepairOrderSetBuyRepeatableItemChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.ICellChangeEvent
    {
      /// <summary>
      /// The initializer builds the nested wrapper and its base event before any constructor body
      /// runs, which is what lets the full constructor write cellId straight into it.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _cellChangeEventMessage = new global::Belsavel.Core.ChangeEvents.CellChangeEventMessage { ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage() };
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cellChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
        set { _cellChangeEventMessage = value; }
      }

      private global::Belsavel.Game.UserRepairOrderSetStageMessage _stageMessage = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stageMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.UserRepairOrderSetStageMessage stageMessage
      {
        get { return _stageMessage; }
        set { _stageMessage = value; }
      }

      private global::Belsavel.Items.ItemQuantityMessage _itemQuantityMessage = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemQuantityMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Items.ItemQuantityMessage itemQuantityMessage
      {
        get { return _itemQuantityMessage; }
        set { _itemQuantityMessage = value; }
      }

      private int _favorCost = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"favorCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int favorCost
      {
        get { return _favorCost; }
        set { _favorCost = value; }
      }

      public RepairOrderSetBuyRepeatableItemChangeEventMessage() {}

      /// <summary>
      /// Example: (7, stage, 12, 3, 40) yields cellId 7, an itemQuantityMessage with itemId 12 and
      /// quantity 3, and favorCost 40, while stageMessage keeps the caller's reference.
      /// </summary>
      public RepairOrderSetBuyRepeatableItemChangeEventMessage(ulong cellId, global::Belsavel.Game.UserRepairOrderSetStageMessage stageMessage, int repeatableItemId, int quantity, int favorCost)
      {
        _cellChangeEventMessage.cellId = cellId;
        _stageMessage = stageMessage;
        _itemQuantityMessage = new global::Belsavel.Items.ItemQuantityMessage();
        _itemQuantityMessage.itemId = repeatableItemId;
        _itemQuantityMessage.quantity = quantity;
        _favorCost = favorCost;
      }

      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        // Throws NullReferenceException if cellChangeEventMessage has been set to null.
        get { return _cellChangeEventMessage.ChangeEventMessage; }
      }

      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage CellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
      }

    }

  }
}
