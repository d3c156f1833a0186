using Belsavel.Core.Protobuf;

namespace Belsavel.DecorationNodes
{
    public partial class UserDefinedNodesMessage : ProtobufDictionary<int, Belsavel.DecorationNodes.UserDefinedNodeMessage>
    {
    }
}
