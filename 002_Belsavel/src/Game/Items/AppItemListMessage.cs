using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game.Items
{
    public partial class AppItemListMessage : ProtobufList<Belsavel.Game.AppItemMessage>
    {
    }
}
