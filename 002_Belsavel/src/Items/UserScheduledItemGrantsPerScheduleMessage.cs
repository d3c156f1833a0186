using Belsavel.Core.Protobuf;

namespace Belsavel.Items
{
    public partial class UserScheduledItemGrantsPerScheduleMessage : ProtobufDictionary<int, Belsavel.Items.UserScheduledItemGrantPerThresholdMessage>
    {
    }
}
