using Belsavel.Core.Protobuf;

namespace Belsavel.OrderBoard
{
    public partial class ActiveOrdersDictionaryMessage : ProtobufDictionary<string, object>
    {
    }
}
