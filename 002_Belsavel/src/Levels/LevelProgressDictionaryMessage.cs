using Belsavel.Core.Protobuf;

namespace Belsavel.Levels
{
    public partial class LevelProgressDictionaryMessage : ProtobufDictionary<int, object>
    {
    }
}
