using Belsavel.Core.Protobuf;

namespace Belsavel.Tutorials
{
    public partial class UserTutorialProgressDictionaryMessage : ProtobufDictionary<int, Belsavel.Tutorials.UserTutorialProgressMessage>
    {
    }
}
