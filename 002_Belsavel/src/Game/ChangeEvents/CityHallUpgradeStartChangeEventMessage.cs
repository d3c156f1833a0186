/*
 * Records the start of a city hall upgrade on one cell together with its coin cost, with the cell
 * id kept inside the wrapped CellChangeEventMessage.
 */
namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CityHallUpgradeStartChangeEventMessage")]
    public partial class CityHallUpgradeStartChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.ICellChangeEvent
    {
      /// <summary>
      /// Initialized with a nested ChangeEventMessage, so the pass-through property below returns
      /// it rather than null on a new event.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _cellChangeEventMessage = new global::Belsavel.Core.ChangeEvents.CellChangeEventMessage { ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage() };
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cellChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
        set { _cellChangeEventMessage = value; }
      }

      private int _coinCost = default(int);
      /// <summary>
      /// Required, so a coin cost of zero is written explicitly instead of being left for the
      /// reader to assume.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"coinCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int coinCost
      {
        get { return _coinCost; }
        set { _coinCost = value; }
      }

      public CityHallUpgradeStartChangeEventMessage() {}

      /// <summary>
      /// Fills the id on the pre-built wrapper and stores the cost; nothing on the base message is
      /// set here.
      /// </summary>
      public CityHallUpgradeStartChangeEventMessage(ulong cellId, int coinCost)
      {
        _cellChangeEventMessage.cellId = cellId;
        _coinCost = coinCost;
      }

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
