using ProtoBuf;

namespace Belsavel.Game.Items
{
    partial class AppItemListMessage : ProtobufList<Belsavel.Game.AppItemMessage>
    {
    }
}
