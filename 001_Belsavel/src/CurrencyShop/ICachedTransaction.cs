/*
 * A store purchase held by product and transaction ID together with its API request message, which
 * can be processed with an API observer and then marked handled.
 */
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;

namespace Belsavel.CurrencyShop
{
    public interface ICachedTransaction
    {
        string ProductId { get; }
        string TransactionId { get; }
        SelfDescribingProtobufMessage ApiRequestMessage { get; }
        void Process(IAPIRequestObserver observer);
        void HandleTransactionProcessed();
    }
}
