using Belsavel.Core.Protobuf;

namespace Belsavel.Shop
{
    public partial class StoreProductTypeToMapMessage : ProtobufDictionary<int, Belsavel.Core.Protobuf.StringToStringDictionaryMessage>
    {
    }
}
