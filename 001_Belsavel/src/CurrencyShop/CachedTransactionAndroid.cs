/*
 * Represents one Android store transaction that is waiting for server confirmation. It is built
 * either from its saved message or from a Google Play purchase. Process sends the contained Google
 * Play transaction message to the server with the given observer. HandleTransactionProcessed
 * consumes the product once the server has reported it processed.
 */
using Belsavel.Shop;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;

namespace Belsavel.CurrencyShop
{
    public class CachedTransactionAndroid : ICachedTransaction
    {
        public CachedTransactionAndroid(CachedTransactionMessage message)
        {
            ProductId = message.productId;
            TransactionId = message.transactionId;
            ApiRequestMessage = message.apiRequestMessage;
        }
        
        public CachedTransactionAndroid(S8GooglePurchase googlePurchase)
        {
            var googleMessage = new GooglePlayTransactionMessage();
            googleMessage.Load(googlePurchase);
                      
            ProductId = googlePurchase.ProductId;
            // The Google order id serves as the transaction id used for lookup and removal.
            TransactionId = googlePurchase.OrderId;
            ApiRequestMessage = new SelfDescribingProtobufMessage(googleMessage);
        }
        
       public string ProductId 
       { 
            get; private set; 
       }

       public string TransactionId 
       { 
            get; private set; 
       }

       public SelfDescribingProtobufMessage ApiRequestMessage 
       { 
            get; private set; 
       }
        
        public void Process(IAPIRequestObserver observer)
        {

            // The as cast gives null if the saved request holds some other message type.
            GooglePlayTransactionMessage transactionMessage = ApiRequestMessage.GetContainedMessage() as GooglePlayTransactionMessage;
            StormAPI.Instance.PerformRequest<GooglePlayTransactionMessage>(transactionMessage, observer);
        }
        
        public void HandleTransactionProcessed()
        {
            GoogleIAB.consumeProduct(ProductId);
        }
    }
}
