using Belsavel.Core.Protobuf;

namespace Belsavel.ReplayEvent
{
    public partial class ReplayEventLifetimeLeagueMessage : ProtobufDictionary<int, int>
    {
    }
}
