using Belsavel.Core.Protobuf;

namespace Belsavel.GlobalCraftQueue
{
    public partial class UserGlobalCraftQueueDictionaryMessage : ProtobufDictionary<int, Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage>
    {
    }
}
