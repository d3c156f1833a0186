using Belsavel.Core.Protobuf;

namespace Belsavel.GlobalCraftQueue
{
    public partial class GlobalCraftQueueDictionaryMessage : ProtobufDictionary<int, object>
    {
    }
}
