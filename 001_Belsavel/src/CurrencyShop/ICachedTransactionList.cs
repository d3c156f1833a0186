/*
 * Collection of cached transactions keyed by transaction ID, supporting lookup, adding and
 * removing, plus separate operations to read and write the whole list.
 */
using System.Collections.Generic;

namespace Belsavel.CurrencyShop
{
    public interface ICachedTransactionList
    {
        ICachedTransaction GetCachedTransaction(string transactionId);
        void AddCachedTransaction(ICachedTransaction cachedTransaction);
        void RemoveCachedTransaction(string transactionId);
        IEnumerable<ICachedTransaction> ReadCachedTransactions();
        void WriteCachedTransactions();
    }
}
