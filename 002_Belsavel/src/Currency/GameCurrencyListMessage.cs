using Belsavel.Core.Protobuf;

namespace Belsavel.Currency
{
    public partial class GameCurrencyListMessage : ProtobufList<Belsavel.Currency.GameCurrencyMessage>
    {
    }
}
