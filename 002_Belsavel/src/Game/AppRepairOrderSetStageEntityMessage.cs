/*
 * Describes one stage of a repair order set: the owning set's id, a stage id, a repeatable item
 * count and the list of orders in that stage. It sits between AppRepairOrderSetEntityMessage,
 * whose stages list holds it, and AppRepairOrderSetOrderEntityMessage, which it holds.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppRepairOrderSetStageEntityMessage")]
    public partial class AppRepairOrderSetStageEntityMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _orderSetId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"orderSetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int orderSetId
      {
        get { return _orderSetId; }
        set { _orderSetId = value; }
      }

      private int _stageId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"stageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int stageId
      {
        get { return _stageId; }
        set { _stageId = value; }
      }

      /// <summary>
      /// Never null after construction; orders read from the wire are added in the order they were
      /// stored, so their position in the list follows the data.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.Game.AppRepairOrderSetOrderEntityMessage> _orders = new global::System.Collections.Generic.List<global::Belsavel.Game.AppRepairOrderSetOrderEntityMessage>();
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"orders", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Game.AppRepairOrderSetOrderEntityMessage> orders
      {
        get { return _orders; }
        set { _orders = value; }
      }

      /// <summary>
      /// Required, so a count of 0 is still written explicitly.
      /// </summary>
      private int _repeatableItemCount = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"repeatableItemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int repeatableItemCount
      {
        get { return _repeatableItemCount; }
        set { _repeatableItemCount = value; }
      }

    }

  }
}
