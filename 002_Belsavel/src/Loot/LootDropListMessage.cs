using Belsavel.Core.Protobuf;

namespace Belsavel.Loot
{
    public partial class LootDropListMessage : ProtobufList<Belsavel.Loot.BaseLootDropMessage>
    {
    }
}
