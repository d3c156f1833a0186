using ProtoBuf;
using Belsavel.Protobuf;
using Belsavel;

public partial class StringToBoolDictionaryMessage : _ProtobufBackedGenericDictionaryMessage<string, bool>
	{
	}

public partial class StringToFloatDictionaryMessage : _ProtobufBackedGenericDictionaryMessage<string, float>
	{
	}
