/*
 * Chooses the concrete cached-transaction types: every transaction it makes is a
 * CachedTransactionAndroid, and every list is an AndroidCachedTransactionList.
 * MakeCachedTransactionMessage goes the other way and copies a transaction's three fields into a
 * message for saving.
 */
using Belsavel.Core;
using Belsavel.Core.Protobuf;

using Belsavel.Shop;

namespace Belsavel.CurrencyShop
{
    public static class CachedTransactionFactory
    {
        public static ICachedTransaction MakeCachedTransaction(CachedTransactionMessage message)
        {
            return new CachedTransactionAndroid(message);
        }
        
        public static ICachedTransaction MakeCachedTransaction(S8GooglePurchase googlePurchase)
    	{
            return new CachedTransactionAndroid(googlePurchase);
    	}
        
        public static ICachedTransactionList MakeCachedTransactionList()
        {
    		return new AndroidCachedTransactionList();
    	}
        
        public static CachedTransactionMessage MakeCachedTransactionMessage(ICachedTransaction cachedTransaction)
        {
            var message = new CachedTransactionMessage();
            message.productId = cachedTransaction.ProductId;
            message.transactionId = cachedTransaction.TransactionId;
            // The request message is assigned directly, not rebuilt.
            message.apiRequestMessage = cachedTransaction.ApiRequestMessage;
            return message;
        }
    }
}
