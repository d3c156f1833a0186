namespace Belsavel.Core
{
    using System.Collections.Generic;

    public static class OrderedDictionaryExtensions
    {
        /// <summary>
        /// The keys in the order they were added, the oldest first.
        /// </summary>
        public static IList<TKey> GetOrderedKeys<TKey, TValue>(this OrderedDictionary<TKey, TValue> dictionary)
        {
            return dictionary.Keys;
        }
    }
}
