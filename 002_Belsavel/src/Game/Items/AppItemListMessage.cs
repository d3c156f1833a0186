using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game.Items
{
    partial class AppItemListMessage : ProtobufList<Belsavel.Game.AppItemMessage>
    {
    }
}
