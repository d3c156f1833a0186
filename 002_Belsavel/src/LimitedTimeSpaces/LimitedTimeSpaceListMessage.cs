using Belsavel.Core.Protobuf;

namespace Belsavel.LimitedTimeSpaces
{
    public partial class LimitedTimeSpaceListMessage : ProtobufList<Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage>
    {
    }
}
