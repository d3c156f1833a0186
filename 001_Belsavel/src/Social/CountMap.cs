/*
 * Keeps a running count per key on top of a dictionary; a key that was never incremented reads as
 * zero.
 */
using System.Collections;
using System.Collections.Generic;

namespace Belsavel.Social
{
    /// <summary>
    /// Counts per key; a key never counted has a count of zero.
    /// </summary>
    public class CountMap<T> : IEnumerable<KeyValuePair<T, int>>
    {
        private readonly Dictionary<T, int> _counts = new Dictionary<T, int>();

        public int GetCount(T key)
        {
            int count;
            // TryGetValue leaves count at zero when the key is absent, and that zero is what gets
            // returned.
            _counts.TryGetValue(key, out count);
            return count;
        }

        public void Increment(T key, int amount)
        {
            // The amount may be negative. For example, Increment("a", 3) and then Increment("a",
            // -1) leaves 2, and a key stays in the map even when its count falls back to zero.
            _counts[key] = GetCount(key) + amount;
        }

        public IEnumerator<KeyValuePair<T, int>> GetEnumerator()
        {
            return _counts.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
