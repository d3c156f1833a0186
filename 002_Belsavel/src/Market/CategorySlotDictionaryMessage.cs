using Belsavel.Core.Protobuf;

namespace Belsavel.Market
{
    public partial class CategorySlotDictionaryMessage : ProtobufDictionary<int, object>
    {
    }
}
