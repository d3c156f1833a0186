using Belsavel.Core.Protobuf;

namespace Belsavel.Items
{
    public partial class EntityDictionaryMessage : ProtobufDictionary<int, object>
    {
    }
}
