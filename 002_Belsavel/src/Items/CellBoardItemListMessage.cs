using Belsavel.Core.Protobuf;

namespace Belsavel.Items
{
    public partial class CellBoardItemListMessage : ProtobufList<Belsavel.Items.CellBoardItemMessage>
    {
    }
}
