using Belsavel.Core.Protobuf;

namespace Belsavel.OrderBoard
{
    public partial class UserActiveOrdersPerBoardDictionaryMessage : ProtobufDictionary<int, Belsavel.OrderBoard.ActiveOrdersDictionaryMessage>
    {
    }
}
