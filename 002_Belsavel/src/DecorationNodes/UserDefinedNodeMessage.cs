/*
 * Records a single user-defined node by id only; UserDefinedNodesMessage maps integer keys to
 * these, and nothing here ties a key to nodeId.
 */
namespace Belsavel
{
  namespace DecorationNodes
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserDefinedNodeMessage")]
    public partial class UserDefinedNodeMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _nodeId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"nodeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int nodeId
      {
        get { return _nodeId; }
        set { _nodeId = value; }
      }

    }

  }
}
