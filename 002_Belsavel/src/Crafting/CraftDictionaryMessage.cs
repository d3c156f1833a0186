using Belsavel.Core.Protobuf;

namespace Belsavel.Crafting
{
    public partial class CraftDictionaryMessage : ProtobufDictionary<int, object>
    {
    }
}
