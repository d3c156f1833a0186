using ProtoBuf;
using Belsavel.Protobuf;
using Belsavel;
using Belsavel.Routines;

namespace Belsavel.UserStat
{
	public partial class SharedUserStatDictionaryMessage : _ProtobufBackedGenericDictionaryMessage<string, Belsavel.UserStat.UserStatSubkeyDictionaryMessage>
	{
	}
}
