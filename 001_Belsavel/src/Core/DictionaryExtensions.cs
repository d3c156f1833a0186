using System.Collections.Generic;

namespace Belsavel.Core
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// The value under the key; a new one is made and stored there when there is none.
        /// </summary>
        public static TValue GetValueOrCreateNew<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key) where TValue : new()
        {
            TValue value;
            if (!dictionary.TryGetValue(key, out value))
            {
                value = new TValue();
                dictionary[key] = value;
            }
            return value;
        }

        /// <summary>
        /// Adds the key, or replaces the value it has.
        /// </summary>
        public static void Update<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }

        /// <summary>
        /// A new list of the values, in the dictionary's order.
        /// </summary>
        public static List<TValue> ToValueList<TKey, TValue>(this Dictionary<TKey, TValue> dictionary)
        {
            return new List<TValue>(dictionary.Values);
        }
    }
}
