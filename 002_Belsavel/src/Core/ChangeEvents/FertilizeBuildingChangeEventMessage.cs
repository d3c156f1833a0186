/*
 * Records fertilizing a building on one cell. It nests a cell header, which itself holds the
 * generic change-event header, and adds proratedFertilizedCost in field 2. The ChangeEventMessage
 * and CellChangeEventMessage getters read through the nested field, so both return whatever object
 * is currently assigned to cellChangeEventMessage.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FertilizeBuildingChangeEventMessage")]
    public partial class FertilizeBuildingChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.ICellChangeEvent
    {
      /// <summary>
      /// The initializer builds both header levels at once, so ChangeEventMessage never starts
      /// null. With no constructor declared here, callers set cellId through
      /// cellChangeEventMessage.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _cellChangeEventMessage = new global::Belsavel.Core.ChangeEvents.CellChangeEventMessage { ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage() };
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cellChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
        set { _cellChangeEventMessage = value; }
      }

      private int _proratedFertilizedCost = default(int);
      /// <summary>
      /// Required, so the cost is written even when it is 0. A negative value is accepted and takes
      /// ten bytes as a varint.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"proratedFertilizedCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int proratedFertilizedCost
      {
        get { return _proratedFertilizedCost; }
        set { _proratedFertilizedCost = value; }
      }

      /// <summary>
      /// If cellChangeEventMessage has been set to null, this getter throws NullReferenceException
      /// instead of returning null.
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
