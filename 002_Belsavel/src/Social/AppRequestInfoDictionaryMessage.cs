using Belsavel.Core.Protobuf;

namespace Belsavel.Social
{
    public partial class AppRequestInfoDictionaryMessage : ProtobufDictionary<int, Belsavel.Social.AppRequestInfoMessage>
    {
    }
}
