using System.Collections.Generic;

namespace Belsavel.Game
{
    /// <summary>
    /// Values that change in steps: each key is where a value starts, and it holds until the next
    /// key. A schedule made from a dictionary keeps its entries in key order.
    /// </summary>
    public class Schedule<TKey, TValue> : SortedDictionary<TKey, TValue>
    {
        public Schedule()
        {
        }

        public Schedule(IDictionary<TKey, TValue> steps) : base(steps)
        {
        }

        /// <summary>
        /// The value of the last step at or before the key; before the first step, the default.
        /// </summary>
        public TValue GetCurrentValue(TKey key, TValue defaultValue = default(TValue))
        {
            TValue value = defaultValue;
            foreach (KeyValuePair<TKey, TValue> step in this)
            {
                if (Comparer.Compare(step.Key, key) > 0)
                {
                    break;
                }
                value = step.Value;
            }
            return value;
        }

        public TValue GetValueAtStep(TKey step)
        {
            return GetCurrentValue(step);
        }
    }
}
