using Belsavel.Core.Protobuf;

namespace Belsavel.Currency
{
    public partial class GameCurrencyExchangeRateList : ProtobufList<Belsavel.Currency.GameCurrencyExchangeRateMessage>
    {
    }
}
