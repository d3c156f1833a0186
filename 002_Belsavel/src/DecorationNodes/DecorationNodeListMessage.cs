using Belsavel.Core.Protobuf;

namespace Belsavel.DecorationNodes
{
    public partial class DecorationNodeListMessage : ProtobufDictionary<int, object>
    {
    }
}
