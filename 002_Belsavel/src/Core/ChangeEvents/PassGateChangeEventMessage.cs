/*
 * Records passing a gate: the generic header plus sourceId, favorCost and a GatePassOptionsMessage
 * in fields 2 to 4. The three-argument constructor fills all three at once. The parameterless one
 * leaves both ints at 0 and the options null.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PassGateChangeEventMessage")]
    public partial class PassGateChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _sourceId = default(int);
      /// <summary>
      /// Required, so sourceId is written even when it is 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sourceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int sourceId
      {
        get { return _sourceId; }
        set { _sourceId = value; }
      }

      private int _favorCost = default(int);
      /// <summary>
      /// There is no range check here, so a negative favorCost is accepted and written as a
      /// ten-byte varint.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"favorCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int favorCost
      {
        get { return _favorCost; }
        set { _favorCost = value; }
      }

      private global::Belsavel.Gate.GatePassOptionsMessage _optionsMessage = null;
      /// <summary>
      /// Optional, so field 4 is omitted while the options are null.
      /// </summary>
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"optionsMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Gate.GatePassOptionsMessage optionsMessage
      {
        get { return _optionsMessage; }
        set { _optionsMessage = value; }
      }

      public PassGateChangeEventMessage() {}

      public PassGateChangeEventMessage(int sourceId, int favorCost, global::Belsavel.Gate.GatePassOptionsMessage optionsMessage)
      {
        // For example, new PassGateChangeEventMessage(4, 25, null) gives sourceId 4 and favorCost
        // 25, and writes no field 4 on the wire.
        _sourceId = sourceId;
        _favorCost = favorCost;
        _optionsMessage = optionsMessage;
      }

    }

  }
}
