using Belsavel.Core.Protobuf;

namespace Belsavel.UserStat
{
    public partial class UserStatSubkeyDictionaryMessage : ProtobufDictionary<string, long>
    {
    }
}
