/*
 * Keeps pending store transactions as a CachedTransactionListMessage in memory and saves it to a
 * protobuf file under the device's persistent data path. Reads replace the in-memory message with
 * the file's contents. Adds load the file first and then write it back. Removals change only
 * memory until WriteCachedTransactions is called. Each lookup or read returns fresh transaction
 * objects, built from the stored messages by CachedTransactionFactory.
 */
using System.Collections.Generic;

using Belsavel.Core;
using Belsavel.Core.Protobuf;

using Belsavel.Shop;

namespace Belsavel.CurrencyShop
{
    public class ProtobufCachedTransactionList : ICachedTransactionList
    {
        ProtobufCache<CachedTransactionListMessage>     _cache;
        CachedTransactionListMessage                    _transactionListMessage;
        /// <summary>
        /// Set by the first ReadCachedTransactions, whether or not the cache returned anything.
        /// </summary>
        bool                                            _loaded;
        
        /// <summary>
        /// Starts empty. The file is loaded by ReadCachedTransactions or by the first add.
        /// </summary>
        public ProtobufCachedTransactionList()
        {
            _transactionListMessage = new CachedTransactionListMessage();
            string filepath = DeviceUtils.Instance.PersistentDataPath + "/cachedStoreTransactions.pb";
            _cache = new ProtobufCache<CachedTransactionListMessage>(filepath);
        }
        
        public ICachedTransaction GetCachedTransaction(string transactionId)
        {
            // Searches only the in-memory message, so before any read or add it finds nothing from
            // the file.
            CachedTransactionMessage message = _transactionListMessage.transactions.Find(
                                                    delegate(CachedTransactionMessage cachedTransactionMsg) 
                                                    { 
                                                        return cachedTransactionMsg.transactionId == transactionId; 
                                                    });
                                                
            if (message == null)
            {
                return null;
            }
            return CachedTransactionFactory.MakeCachedTransaction(message);
        }
        
        public void AddCachedTransaction(ICachedTransaction cachedTransaction)
        {
            // Loading first keeps the write below from replacing the saved list with just the new
            // entry.
            if (!_loaded)
            {
                ReadCachedTransactions();
            }
            CachedTransactionMessage message = CachedTransactionFactory.MakeCachedTransactionMessage(cachedTransaction);
            // Duplicates are not checked, so two adds with the same id give two entries.
            _transactionListMessage.transactions.Add(message);
            
            WriteCachedTransactions();
        }

        public void RemoveCachedTransaction(string transactionId)
        {
            // Removes every entry with the id; the file keeps them until the next write.
            _transactionListMessage.transactions.RemoveAll(
                                                    delegate(CachedTransactionMessage cachedTransactionMsg) 
                                                    { 
                                                        return cachedTransactionMsg.transactionId == transactionId; 
                                                    });
        }
        
        public IEnumerable<ICachedTransaction> ReadCachedTransactions()
        {
            var transactions = new List<ICachedTransaction>();
            _loaded = true;
            CachedTransactionListMessage transactionListMessage = _cache.ReadFromCache();
            // When the cache returns null, the current in-memory message is kept and an empty list
            // is returned.
            if (transactionListMessage == null)
            {
                return transactions;
            }
            
            _transactionListMessage = transactionListMessage;
            for (int i = 0; i < _transactionListMessage.transactions.Count; i++)
            {
                var transaction = CachedTransactionFactory.MakeCachedTransaction(_transactionListMessage.transactions[i]);
                transactions.Add(transaction);
            }
            return transactions;
        }

        public void WriteCachedTransactions()
        {
            _cache.WriteToCache(_transactionListMessage);
        }
    }
}
