using Belsavel.Core.Protobuf;

namespace Belsavel.Currency
{
    public partial class UserGameCurrencyCapListMessage : ProtobufList<Belsavel.Currency.UserGameCurrencyCapMessage>
    {
    }
}
