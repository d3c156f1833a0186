using Belsavel.Core.Protobuf;

namespace Belsavel.Loot
{
    public partial class ItemLootDictionaryMessage : ProtobufDictionary<int, Belsavel.Loot.ItemLootMessage>
    {
    }
}
