using Belsavel.Core.Protobuf;

namespace Belsavel.CellBoard
{
    public partial class ExpansionDictionaryMessage : ProtobufDictionary<int, object>
    {
    }
}
