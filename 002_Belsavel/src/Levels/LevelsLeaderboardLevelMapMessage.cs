using Belsavel.Core.Protobuf;

namespace Belsavel.Levels
{
    public partial class LevelsLeaderboardLevelMapMessage : ProtobufDictionary<int, object>
    {
    }
}
