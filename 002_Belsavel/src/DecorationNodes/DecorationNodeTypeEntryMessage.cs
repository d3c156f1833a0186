/*
 * Pairs a decoration node id with an unsigned weight; DecorationNodeTypeMessage keeps a list of
 * these entries. Both fields are required, so they are always serialized, zeros included.
 */
namespace Belsavel
{
  namespace DecorationNodes
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DecorationNodeTypeEntryMessage")]
    public partial class DecorationNodeTypeEntryMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _nodeId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"nodeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int nodeId
      {
        get { return _nodeId; }
        set { _nodeId = value; }
      }

      /// <summary>
      /// Unsigned, so a weight can never be negative; TwosComplement on a uint means a plain
      /// varint.
      /// </summary>
      private uint _weight = default(uint);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint weight
      {
        get { return _weight; }
        set { _weight = value; }
      }

    }

  }
}
