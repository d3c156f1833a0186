using Belsavel.Core.Protobuf;

namespace Belsavel.ReplayEvent
{
    public partial class ReplayEventLeaderboardUserListMessage : ProtobufList<Belsavel.ReplayEvent.ReplayEventLeaderboardUserMessage>
    {
    }
}
