using Belsavel.Core.Protobuf;

namespace Belsavel.Loot
{
    public partial class LootEntryListMessage : ProtobufList<Belsavel.Loot.LootEntryMessage>
    {
    }
}
