using Belsavel.Core.Protobuf;

namespace Belsavel.LimitedTimeEvents
{
    public partial class LimitedTimeEventProgressListMessage : ProtobufList<Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage>
    {
    }
}
