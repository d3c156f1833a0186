/*
 * Records choosing a user-defined node on one cell: cell id, node index and node id, held as flat
 * fields next to the common base message.
 */
namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DecorationNodesSetUserDefinedNodeChangeEventMessage")]
    public partial class DecorationNodesSetUserDefinedNodeChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// Created eagerly; Initialize below never touches it, so base message fields must be filled
      /// separately.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private ulong _cellId = default(ulong);
      /// <summary>
      /// This type implements IChangeEvent, not ICellChangeEvent, so the cell id is its own tag 2
      /// rather than part of a CellChangeEventMessage.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cellId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong cellId
      {
        get { return _cellId; }
        set { _cellId = value; }
      }

      private int _nodeIndex = default(int);
      /// <summary>
      /// nodeIndex and nodeId are both required ints, and Initialize takes them in that order,
      /// which makes them easy to swap.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"nodeIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int nodeIndex
      {
        get { return _nodeIndex; }
        set { _nodeIndex = value; }
      }

      private int _nodeId = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"nodeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int nodeId
      {
        get { return _nodeId; }
        set { _nodeId = value; }
      }

      /// <summary>
      /// Used after the parameterless constructor in place of a constructor with arguments; it
      /// overwrites all three fields and nothing else.
      /// </summary>
      public void Initialize(ulong cellId, int nodeIndex, int nodeId)
      {
        _cellId = cellId;
        _nodeIndex = nodeIndex;
        _nodeId = nodeId;
      }

    }

  }
}
