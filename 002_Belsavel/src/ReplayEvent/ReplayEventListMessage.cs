using Belsavel.Core.Protobuf;

namespace Belsavel.ReplayEvent
{
    public partial class ReplayEventListMessage : ProtobufList<Belsavel.ReplayEvent.ReplayEventMessage>
    {
    }
}
