using Belsavel.Core.Protobuf;

namespace Belsavel.Items
{
    public partial class ItemGrantSchedulesMessage : ProtobufDictionary<string, Belsavel.Items.ItemGrantScheduleMessage>
    {
    }
}
