/*
 * Coordinates recovery of store transactions that were paid for but not yet confirmed by the
 * server. It reads pending transactions from the list made by CachedTransactionFactory and sends
 * at most one matching transaction per restore call, with itself as the observer. A successful
 * response consumes and removes each processed transaction, saves the list and raises
 * TransactionRestored for each product. A bad or failed response raises TransactionRestoreFailed
 * instead. All callers share the static events and the lazily created singleton.
 */
using System;
using System.Collections.Generic;

using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;

using Belsavel.Shop;

namespace Belsavel.CurrencyShop
{   
    public class CachedTransactionManager : IAPIRequestObserver
    {
        /// <summary>
        /// Empty default delegates let the events be invoked without null checks while nobody is
        /// subscribed.
        /// </summary>
        public static TransactionRestoreDelegate TransactionRestored = delegate(string productId, string transactionId) { };
        public static Action TransactionRestoreFailed = delegate() { };
        
        public delegate void TransactionRestoreDelegate(string productId, string transactionId);
        
        ICachedTransactionList _transactionList;
        
        public CachedTransactionManager()
        {
            _transactionList = CachedTransactionFactory.MakeCachedTransactionList();
        }
        
        static CachedTransactionManager _instance;
        public static CachedTransactionManager Instance
        {
            get
            { 
                // Created on first access, without a lock.
                if (_instance == null)
                {
                    _instance = new CachedTransactionManager();
                }
                return _instance;
            }
        }
        
        public void AddCachedTransaction(ICachedTransaction cachedTransaction)
        {
            _transactionList.AddCachedTransaction(cachedTransaction);
        }
        
        public void RemoveCachedTransaction(string transactionId)
        {
            var cachedTransaction = _transactionList.GetCachedTransaction(transactionId);
            // Unknown ids are ignored, so processed ids that the list never held have no effect.
            if (cachedTransaction == null)
            {
                return;
            }

            // Consumes the purchase through the transaction before dropping it from the pending
            // list.
            cachedTransaction.HandleTransactionProcessed();
            _transactionList.RemoveCachedTransaction(transactionId);
        }
        
        public List<ICachedTransaction> RestoreCachedTransactions(HashSet<string> validProductIds)
        {
            // Reading refreshes the list's contents before filtering.
            IEnumerable<ICachedTransaction> transactions = _transactionList.ReadCachedTransactions();
            IEnumerator<ICachedTransaction> transactionEnumerator = transactions.GetEnumerator();
            var resumedTransactions = new List<ICachedTransaction>();
            
            while (transactionEnumerator.MoveNext())
            {
                ICachedTransaction cachedTransaction = transactionEnumerator.Current;
                // Products outside the given set stay pending and untouched.
                if (!validProductIds.Contains(cachedTransaction.ProductId))
                {
                    continue;
                }
                
                cachedTransaction.Process(this);
                resumedTransactions.Add(cachedTransaction);
                // Stops after the first match, so the returned list holds at most one transaction,
                // and later matches wait for another call.
                break;
            }
            return resumedTransactions;
        }
        
        public bool RestoreCachedTransaction(string productId)
        {
            var validProducts = new HashSet<string>();
            validProducts.Add(productId);
            
            var restoredTransactions = RestoreCachedTransactions(validProducts);
            // Every returned entry already matches the set, so this is true exactly when a
            // transaction for the product was sent.
            var foundTransaction = restoredTransactions.Find(
                delegate(ICachedTransaction transaction)
                {
                    return transaction.ProductId == productId;
                }
            );
            // True means the request was sent, not that the server has answered.
            return foundTransaction != null;
        }


        #region IAPIRequestObserver Methods
        public void OnAPIRequestSuccess(IAPIRequest request, ResponseMessage response)
        {
            // The reply must contain a StoreTransactionResponseMessage; anything else is treated
            // as a failed restore.
            StoreTransactionResponseMessage restCallResponse = response.callResult.returnMessage.GetContainedMessage() as StoreTransactionResponseMessage;
            if (restCallResponse == null)
            {
                CachedTransactionManager.TransactionRestoreFailed();
                return;
            }
            
            for (int i = 0; i < restCallResponse.processedIds.Count; i++)
            {
                // Each processed id is consumed and removed; ids the list does not hold are
                // skipped.
                RemoveCachedTransaction(restCallResponse.processedIds[i]);
            }
            // Saved once after all removals, so the stored list matches the server's answer in a
            // single write.
            _transactionList.WriteCachedTransactions();

            NotifyRestoredTransactions(restCallResponse);
        }
        
        void NotifyRestoredTransactions(StoreTransactionResponseMessage transactionResponse)
        {
            List<string> productIds = transactionResponse.processedProductIds;
            List<string> transactionIds = transactionResponse.processedIds;
            // Product ids and transaction ids are paired by index, so processedIds must have at
            // least as many entries as processedProductIds.
            for (int i = 0; i < productIds.Count; i++)
            {
                CachedTransactionManager.TransactionRestored(productIds[i], transactionIds[i]);
            }
        }        
        
        public void OnAPIRequestError(IAPIRequest request, ResponseMessage response)
        {
            // Any API error fires the failure event, and the pending transactions stay in the list
            // for a later attempt.
            CachedTransactionManager.TransactionRestoreFailed();
        }
        #endregion
    }
}
