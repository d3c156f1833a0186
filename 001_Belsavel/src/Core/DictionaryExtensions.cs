namespace Belsavel.Core
{
    using System.Collections.Generic;

    public static class DictionaryExtensions
    {
        /// <summary>
        /// Returns the value stored under the key, first storing a new empty value there when the
        /// key is missing.
        /// </summary>
        public static TValue GetValueOrCreateNew<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key) where TValue : new()
        {
            TValue value;
            if (!dictionary.TryGetValue(key, out value))
            {
                value = new TValue();
                dictionary.Add(key, value);
            }

            return value;
        }

        /// <summary>
        /// Adds the key, or replaces the value it holds.
        /// </summary>
        public static void Update<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }

        /// <summary>
        /// A copy of the values, so the dictionary can change while the list is walked.
        /// </summary>
        public static List<TValue> ToValueList<TKey, TValue>(this IDictionary<TKey, TValue> dictionary)
        {
            return new List<TValue>(dictionary.Values);
        }

        public static bool IsEmpty<TKey, TValue>(this IDictionary<TKey, TValue> dictionary)
        {
            return dictionary.Count == 0;
        }
    }
}
