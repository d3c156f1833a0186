using Belsavel.Core.Protobuf;

namespace Belsavel.Items
{
    public partial class ItemGrantScheduleMessage : ProtobufDictionary<int, Belsavel.Items.ItemGrantsAtThresholdMessage>
    {
    }
}
