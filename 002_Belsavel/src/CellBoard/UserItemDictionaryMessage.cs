using Belsavel.Core.Protobuf;

namespace Belsavel.CellBoard
{
    public partial class UserItemDictionaryMessage : ProtobufDictionary<int, Belsavel.CellBoard.UserItemMessage>
    {
    }
}
