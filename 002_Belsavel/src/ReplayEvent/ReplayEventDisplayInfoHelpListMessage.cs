using Belsavel.Core.Protobuf;

namespace Belsavel.ReplayEvent
{
    public partial class ReplayEventDisplayInfoHelpListMessage : ProtobufList<Belsavel.Core.Protobuf.StringToStringDictionaryMessage>
    {
    }
}
