using Belsavel.Core.Protobuf;

namespace Belsavel.ReplayEvent
{
    public partial class ReplayEventProgressListMessage : ProtobufList<Belsavel.ReplayEvent.ReplayEventProgressMessage>
    {
    }
}
