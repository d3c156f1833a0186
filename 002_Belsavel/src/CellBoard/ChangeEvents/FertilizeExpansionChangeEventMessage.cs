/*
 * Describes a board change that fertilizes one expansion, carrying the expansion id and a prorated
 * cost as required ints. Like AddExpansionChangeEventMessage, it implements IChangeEvent and holds
 * a ChangeEventMessage in field 1. That message is created with the instance, so it is never null
 * unless replaced.
 */
namespace Belsavel
{
  namespace CellBoard.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FertilizeExpansionChangeEventMessage")]
    public partial class FertilizeExpansionChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _expansionId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"expansionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int expansionId
      {
        get { return _expansionId; }
        set { _expansionId = value; }
      }

      /// <summary>
      /// The prorated cost is carried as sent. This class does not derive it from
      /// ExpansionMessage.fertilizeCost or check its sign.
      /// </summary>
      private int _proratedFertilizeCost = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"proratedFertilizeCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int proratedFertilizeCost
      {
        get { return _proratedFertilizeCost; }
        set { _proratedFertilizeCost = value; }
      }

    }

  }
}
