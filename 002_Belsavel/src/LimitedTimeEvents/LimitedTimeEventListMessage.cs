using Belsavel.Core.Protobuf;

namespace Belsavel.LimitedTimeEvents
{
    public partial class LimitedTimeEventListMessage : ProtobufList<Belsavel.LimitedTimeEvents.LimitedTimeEventMessage>
    {
    }
}
