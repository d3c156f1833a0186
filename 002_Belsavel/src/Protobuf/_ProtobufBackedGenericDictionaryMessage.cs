using Belsavel.Core.Protobuf;

namespace Belsavel.Protobuf
{
    /// <summary>
    /// The name the generated *.pbnet.cs dictionary messages use for ProtobufDictionary.
    /// </summary>
    public class _ProtobufBackedGenericDictionaryMessage<K, V> : ProtobufDictionary<K, V>
    {
    }
}
