using Belsavel.Core.Protobuf;

namespace Belsavel.Items
{
    public partial class ItemDictionaryMessage : ProtobufDictionary<int, object>
    {
    }
}
