using Belsavel.Core.Protobuf;

namespace Belsavel.Levels
{
    public partial class LevelsLeaderboardFriendMapMessage : ProtobufDictionary<string, object>
    {
    }
}
