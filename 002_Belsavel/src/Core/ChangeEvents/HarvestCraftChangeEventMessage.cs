/*
 * Records harvesting a craft on one cell and the productItemId it yields. The nested cell header,
 * holding the generic header, goes in field 1 and the item id in field 2. The two-argument
 * constructor fills both, and the shortcut getters read through the nested header.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HarvestCraftChangeEventMessage")]
    public partial class HarvestCraftChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.ICellChangeEvent
    {
      /// <summary>
      /// Builds both header levels up front, so the constructor can set cellId directly on them.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _cellChangeEventMessage = new global::Belsavel.Core.ChangeEvents.CellChangeEventMessage { ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage() };
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cellChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
        set { _cellChangeEventMessage = value; }
      }

      private int _productItemId = default(int);
      /// <summary>
      /// Required, so the item id is written even when it is 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"productItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int productItemId
      {
        get { return _productItemId; }
        set { _productItemId = value; }
      }

      public HarvestCraftChangeEventMessage() {}

      public HarvestCraftChangeEventMessage(ulong cellId, int productItemId)
      {
        // Runs after the field initializers, so it writes into the fresh header; for example, new
        // HarvestCraftChangeEventMessage(5, 301) gives cellId 5 and productItemId 301.
        _cellChangeEventMessage.cellId = cellId;
        _productItemId = productItemId;
      }

      /// <summary>
      /// Throws NullReferenceException if cellChangeEventMessage has been replaced with null.
      /// </summary>
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _cellChangeEventMessage.ChangeEventMessage; }
      }

      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage CellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
      }

    }

  }
}
