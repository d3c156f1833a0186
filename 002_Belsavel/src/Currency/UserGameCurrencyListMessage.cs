using Belsavel.Core.Protobuf;

namespace Belsavel.Currency
{
    public partial class UserGameCurrencyListMessage : ProtobufList<Belsavel.Currency.GameCurrencyAmountMessage>
    {
    }
}
