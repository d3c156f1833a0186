using Belsavel.Core.Protobuf;

namespace Belsavel.DecorationNodes
{
    public partial class DecorationNodeTypeListMessage : ProtobufDictionary<string, Belsavel.DecorationNodes.DecorationNodeTypeMessage>
    {
    }
}
