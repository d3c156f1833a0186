using Belsavel.Core.Protobuf;

namespace Belsavel.Loot
{
    public partial class LootPoolListMessage : ProtobufList<Belsavel.Loot.LootPoolMessage>
    {
    }
}
