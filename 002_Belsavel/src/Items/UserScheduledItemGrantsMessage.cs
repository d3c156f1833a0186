using Belsavel.Core.Protobuf;

namespace Belsavel.Items
{
    public partial class UserScheduledItemGrantsMessage : ProtobufDictionary<string, Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage>
    {
    }
}
