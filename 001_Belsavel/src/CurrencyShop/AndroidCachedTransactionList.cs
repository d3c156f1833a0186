/*
 * Keeps pending Android store transactions in memory, keyed by transaction id.
 * ReadCachedTransactions throws away what is held and rebuilds it from the purchases the Android
 * store adapter reports, wrapping each one through CachedTransactionFactory.
 * WriteCachedTransactions does nothing, so the contents last only as long as the instance.
 */
using System.Collections.Generic;

using Belsavel.Core;
using Belsavel.Core.Protobuf;

using Belsavel.Shop;

namespace Belsavel.CurrencyShop
{
    public class AndroidCachedTransactionList : ICachedTransactionList
    {
        
        Dictionary<string, ICachedTransaction>  _cachedTransactions = new Dictionary<string, ICachedTransaction>();
        
        public AndroidCachedTransactionList()
        {
        }
        
        public ICachedTransaction GetCachedTransaction(string transactionId)
        {
            return _cachedTransactions.GetValueOrDefault(transactionId);
        }
        
        public void AddCachedTransaction(ICachedTransaction cachedTransaction)
        {
            // A second add with the same id replaces the first.
            _cachedTransactions[cachedTransaction.TransactionId] = cachedTransaction;
        }

        public void RemoveCachedTransaction(string transactionId)
        {
            _cachedTransactions.Remove(transactionId);
        }
        
        public IEnumerable<ICachedTransaction> ReadCachedTransactions()
        {
            // Replacing the dictionary drops any entries added by hand since the last read.
            _cachedTransactions = new Dictionary<string, ICachedTransaction>();
            List<S8GooglePurchase> googlePurchases = IAPAdapter.AndroidPurchasedItems();
            for (int i = 0; i < googlePurchases.Count; i++)
            {
                var transaction = CachedTransactionFactory.MakeCachedTransaction(googlePurchases[i]);
                // Purchases without a wrapper or an order id are skipped, since the id is the
                // dictionary key.
                if (transaction == null || transaction.TransactionId == null)
                {
                    continue;
                }
                
                _cachedTransactions[transaction.TransactionId] = transaction;
            }
            // This is a live view: later adds and removes show up in it.
            return _cachedTransactions.Values;
        }

        public void WriteCachedTransactions()
        {
        }
    }
}
