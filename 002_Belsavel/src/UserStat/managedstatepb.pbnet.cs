using ProtoBuf;
using Belsavel.Protobuf;
using Belsavel;

namespace Belsavel.UserStat
{
	public partial class SharedUserStatDictionaryMessage : _ProtobufBackedGenericDictionaryMessage<string, Belsavel.UserStat.UserStatSubkeyDictionaryMessage>
	{
	}
}
