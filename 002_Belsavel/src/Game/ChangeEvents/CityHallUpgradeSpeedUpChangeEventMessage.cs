/*
 * Records the cost of speeding up a city hall upgrade: the cell id lives in the wrapped
 * CellChangeEventMessage, and the cost sits beside it as tag 2.
 */
namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CityHallUpgradeSpeedUpChangeEventMessage")]
    public partial class CityHallUpgradeSpeedUpChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.ICellChangeEvent
    {
      /// <summary>
      /// Pre-built with a nested base message, so ChangeEventMessage below has something to return
      /// on a new event.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _cellChangeEventMessage = new global::Belsavel.Core.ChangeEvents.CellChangeEventMessage { ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage() };
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cellChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
        set { _cellChangeEventMessage = value; }
      }

      private int _cost = default(int);
      /// <summary>
      /// Required, so a zero cost is still written; a negative one would take ten bytes under
      /// TwosComplement.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int cost
      {
        get { return _cost; }
        set { _cost = value; }
      }

      public CityHallUpgradeSpeedUpChangeEventMessage() {}

      /// <summary>
      /// Sets the id on the existing wrapper and stores the cost; the base message keeps its
      /// defaults for the caller to fill.
      /// </summary>
      public CityHallUpgradeSpeedUpChangeEventMessage(ulong cellId, int cost)
      {
        _cellChangeEventMessage.cellId = cellId;
        _cost = cost;
      }

      /// <summary>
      /// A read-only view into the wrapper, so it follows any replacement made through the
      /// cellChangeEventMessage setter.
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
