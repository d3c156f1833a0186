using Belsavel.Core.Protobuf;

namespace Belsavel.Loot
{
    public partial class UserLootTrackingListMessage : ProtobufList<Belsavel.Loot.UserLootTrackingMessage>
    {
    }
}
