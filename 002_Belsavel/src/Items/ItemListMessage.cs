using Belsavel.Core.Protobuf;

namespace Belsavel.Items
{
    public partial class ItemListMessage : ProtobufList<Belsavel.Items.ItemMessage>
    {
    }
}
