using Belsavel.Core.Protobuf;

namespace Belsavel.CurrencyShop
{
    public partial class CoinPackageDictionaryMessage : ProtobufDictionary<int, object>
    {
    }
}
