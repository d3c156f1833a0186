using Belsavel.Core.Protobuf;

namespace Belsavel.Gate
{
    public partial class GateProgressListMessage : ProtobufList<Belsavel.Gate.GateProgressMessage>
    {
    }
}
