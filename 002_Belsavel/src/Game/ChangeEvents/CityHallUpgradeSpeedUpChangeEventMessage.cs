namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CityHallUpgradeSpeedUpChangeEventMessage")]
    public partial class CityHallUpgradeSpeedUpChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _cellChangeEventMessage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cellChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
        set { _cellChangeEventMessage = value; }
      }

      private int _cost = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int cost
      {
        get { return _cost; }
        set { _cost = value; }
      }

    }

  }
}
