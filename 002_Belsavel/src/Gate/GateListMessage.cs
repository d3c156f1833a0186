using Belsavel.Core.Protobuf;

namespace Belsavel.Gate
{
    public partial class GateListMessage : ProtobufList<Belsavel.Gate.GateMessage>
    {
    }
}
