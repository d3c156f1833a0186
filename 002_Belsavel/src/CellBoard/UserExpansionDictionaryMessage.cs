using Belsavel.Core.Protobuf;

namespace Belsavel.CellBoard
{
    public partial class UserExpansionDictionaryMessage : ProtobufDictionary<int, Belsavel.CellBoard.UserExpansionMessage>
    {
    }
}
