/*
 * LINQ-style operators written as extension methods in this namespace. GetWhereEnumerable,
 * GetRangeEnumerable, Take and TakeLast are lazy iterators; Where, Select, Cast and the To
 * conversions build their result at once. Min and Max return default(T) on an empty sequence,
 * while First throws. Take and GetRangeEnumerable sit on the index-aware GetWhereEnumerable and
 * still walk the whole source after the range ends.
 */
namespace Belsavel.LorreNo
{
    using System;
    using System.Collections.Generic;
  
    public static class IEnumerableExtensions
    {
        /// <summary>
        /// Starts with the first element as the minimum, so ties keep the earliest one. An empty
        /// sequence gives default(T), which for a value type looks the same as a real zero result.
        /// </summary>
        public static T Min<T>(this IEnumerable<T> enumerable, Comparison<T> comparison)
        {
            var enumerator = enumerable.GetEnumerator();
            if (!enumerator.MoveNext())
            {
                return default(T);
            }

            var min = enumerator.Current;
            while (enumerator.MoveNext())
            {
                int comparisonResult = comparison(enumerator.Current, min);
                if (comparisonResult == -1)
                {
                    min = enumerator.Current;
                }   
            }

            return min;            
        }

        // assumes that the comparison result returns -1 if A < B, returns 1 if A > B, 0 if A == B
        public static T Max<T>(this IEnumerable<T> enumerable, Comparison<T> comparison)
        {
            var enumerator = enumerable.GetEnumerator();
            if (!enumerator.MoveNext())
            {
                return default(T);
            }

            // Ties keep the earliest element.
            var max = enumerator.Current;
            while (enumerator.MoveNext())
            {
                int comparisonResult = comparison(enumerator.Current, max);
                if (comparisonResult == 1)
                {
                    max = enumerator.Current;
                }   
            }

            return max;  
        }

        /// <summary>
        /// valueSelector runs once per element, and only a strictly greater value replaces the
        /// best, so the first of equal maxima wins: values 3, 7, 7 pick the first 7.
        /// </summary>
        public static T Max<T>(this IEnumerable<T> enumerable, Func<T, int> valueSelector)
        {
            var enumerator = enumerable.GetEnumerator();
            if (!enumerator.MoveNext())
            {
                return default(T);
            }

            var max = enumerator.Current;
            int maxValue = valueSelector(max);
            while (enumerator.MoveNext())
            {
                int comparisonValue = valueSelector(enumerator.Current);
                if (comparisonValue > maxValue)
                {
                    max = enumerator.Current;
                    maxValue = comparisonValue;
                }   
            }

            return max;  
        }

        /// <summary>
        /// Adds predicate's int result for each element; an empty sequence sums to 0.
        /// </summary>
        public static int Sum<T>(this IEnumerable<T> enumerable, Func<T, int> predicate)
        {
            var sum = 0;
            var enumerator = enumerable.GetEnumerator();
            while (enumerator.MoveNext())
            {
                sum += predicate(enumerator.Current);
            }

            return sum;
        }

        /// <summary>
        /// Keeps elements whose zero-based position is in index to index + count - 1: index 2 and
        /// count 3 yield positions 2, 3 and 4. The underlying filter keeps reading the source to
        /// its end, and a count of 0 or less yields nothing.
        /// </summary>
        public static IEnumerable<T> GetRangeEnumerable<T>(this IEnumerable<T> enumerable, int index, int count)
        {
            return enumerable.GetWhereEnumerable((obj, currentIndex) =>
                {
                    return index <= currentIndex && currentIndex < index + count;
                }
            );
        }

        // This WhereEnumerable saves a list iteration; but should NOT be used if someone wants to execution Count/Where on the returned enumerable
        // Please use the normal .Where() if you plan to do any more LINQ operations for efficiency
        public static IEnumerable<T> GetWhereEnumerable<T>(this IEnumerable<T> enumerable, Func<T, bool> predicate)
        {
            return enumerable.GetWhereEnumerable((item, index) => predicate(item));
        }

        /// <summary>
        /// Runs only when the result is enumerated and restarts the source on each enumeration. The
        /// index counts every source element, matched or not. The using block disposes the source
        /// enumerator when iteration ends or the consumer stops early.
        /// </summary>
        public static IEnumerable<T> GetWhereEnumerable<T>(this IEnumerable<T> enumerable, Func<T, int, bool> predicate)
        {
            using (var enumerator = enumerable.GetEnumerator())
            {
                var index = 0;
                while (enumerator.MoveNext())
                {
                    if (predicate(enumerator.Current, index))
                    {
                        yield return enumerator.Current;
                    }

                    index++;
                }
            }
        }

        public static IEnumerable<T> Take<T>(this IEnumerable<T> enumerable, int count)
        {
            return enumerable.GetRangeEnumerable(0, count);
        }

        /// <summary>
        /// Math.Max clamps the start at 0, so a count larger than the list yields the whole list:
        /// with 5 elements, count 2 yields indices 3 and 4 and count 9 yields all five. Elements
        /// are read from the list during enumeration, not when the method is called.
        /// </summary>
        public static IEnumerable<T> TakeLast<T>(this IList<T> list, int count)
        {                                       
            for (int i = Math.Max(list.Count-count, 0); i < list.Count ; i++)
            {
                yield return list[i];
            }
        }

        /// <summary>
        /// Runs action on each element in order and disposes the enumerator afterwards, even when
        /// action throws.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            using (var enumerator = enumerable.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    action(enumerator.Current);
                }
            }
        }

        // Not lazy; process everything at once
        public static List<T> Where<T>(this IEnumerable<T> enumerable, Func<T, bool> predicate)
        {
            var whereEnumerable = enumerable.GetWhereEnumerable(predicate);
            return whereEnumerable.ToList();
        }

        // Not lazy; process everything at once
        public static List<TOutput> Select<TInput, TOutput>(this IEnumerable<TInput> enumerable, Func<TInput, TOutput> transformation)
        {
            var list = new List<TOutput>();

            var enumerator = enumerable.GetEnumerator();
            while (enumerator.MoveNext())
            {
                list.Add(transformation(enumerator.Current));
            }

            return list;
        }

        public static List<T> ToList<T>(this IEnumerable<T> enumerable)
        {
            return new List<T>(enumerable);
        }

        /// <summary>
        /// Duplicates under the default equality comparer collapse to one entry.
        /// </summary>
        public static HashSet<T> ToHashSet<T>(this IEnumerable<T> enumerable)
        {
            return new HashSet<T>(enumerable);
        }

        /// <summary>
        /// Enumerates the source twice, once to count and once to copy, so the source must yield
        /// the same elements both times. A second pass longer than the first throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static T[] ToArray<T>(this IEnumerable<T> enumerable)
        {
            var size = 0;
            var enumerator = enumerable.GetEnumerator();
            while (enumerator.MoveNext())
            {
                size++;
            }

            if (size == 0)
            {
                return new T[] {};
            }

            enumerator = enumerable.GetEnumerator();

            var arr = new T[size];
            var index = 0;
            while (enumerator.MoveNext())
            {
                arr[index] = enumerator.Current;
                index++;
            }

            return arr;
        }

        public static Dictionary<TKey, TSource> ToDictionary<TSource, TKey>(this IEnumerable<TSource> enumerable, Func<TSource, TKey> keySelector)
        {
            return enumerable.ToDictionary(keySelector, (x) => x);
        }

        /// <summary>
        /// Assigns through the indexer, so a repeated key overwrites rather than throws: keys a, b,
        /// a keep the value from the last a. A null key throws from the Dictionary.
        /// </summary>
        public static Dictionary<TKey, TValue> ToDictionary<T, TKey, TValue>(this IEnumerable<T> enumerable, Func<T, TKey> keySelector, Func<T, TValue> valueSelector)
        {
            var dictionary = new Dictionary<TKey, TValue>();

            var enumerator = enumerable.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var key = keySelector(enumerator.Current);
                var value = valueSelector(enumerator.Current);

                dictionary[key] = value;
            }

            return dictionary;
        }
        
        // In C#, these extension methods are copied out of the `Enumerable` static class
        // This is reference just so that we have a large set that has identical implementation to C#
        public static TSource First<TSource>(this IEnumerable<TSource> source)
        {
            // Throws ArgumentNullException for a null source and InvalidOperationException for an
            // empty one; only the first element is read.
            if (source == null)
            {
                throw new System.ArgumentNullException("IEnumerable.First(): source is null.");
            }

            IEnumerator<TSource> enumerator = source.GetEnumerator();
            if (!enumerator.MoveNext())
            {
                throw new InvalidOperationException(
                    "IEnumerable.First(): The source sequence is empty.");
            }

            return enumerator.Current;
        }
          
        public static TSource FirstOrDefault<TSource>(this IEnumerable<TSource> source)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException("IEnumerable.FirstOrDefault(): source is null.");
            }

            IEnumerator<TSource> enumerator = source.GetEnumerator();
            if (!enumerator.MoveNext())
            {
                return default(TSource);
            }

            return enumerator.Current;
        }

        /// <summary>
        /// Calls Equals on each element, so elements must be non-null; stops at the first match.
        /// </summary>
        public static bool Contains<TSource>(this IEnumerable<TSource> source, TSource value)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException("IEnumerable.Contains(): source is null.");
            }

            IEnumerator<TSource> enumerator = source.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Equals(value))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Stops at the first element matcher accepts; an empty sequence gives false.
        /// </summary>
        public static bool Any<TSource>(this IEnumerable<TSource> source, Predicate<TSource> matcher)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException("IEnumerable.Contains(): source is null.");
            }

            if (matcher == null)
            {
                throw new System.ArgumentNullException("IEnumerable.Contains(): source is null.");
            }

            IEnumerator<TSource> enumerator = source.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (matcher(enumerator.Current))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Counts by enumerating the whole sequence, even when the source is a collection with its
        /// own Count.
        /// </summary>
        public static int Count<TSource>(this IEnumerable<TSource> source)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException("IEnumerable.Count(): source is null.");
            }

            var size = 0;
            IEnumerator<TSource> enumerator = source.GetEnumerator();
            while (enumerator.MoveNext())
            {
                size++;
            }

            return size;
        }

        /// <summary>
        /// Eager: every element is cast into a new list before returning, so the first failing
        /// element stops the call. Its InvalidCastException is replaced by one naming the target
        /// type.
        /// </summary>
        public static IEnumerable<TResult> Cast<TResult>(this System.Collections.IEnumerable source)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException("IEnumerable.Cast(): source is null.");
            }

            var list = new List<TResult>();
            System.Collections.IEnumerator enumerator = source.GetEnumerator();
            while (enumerator.MoveNext())
            {
                try
                {
                    var castedElement = (TResult)enumerator.Current;
                    list.Add(castedElement);
                }
                catch (InvalidCastException)
                {
                    throw new InvalidCastException(string.Format("IEnumerable.Cast(): An element in the sequence cannot be cast to type {0}.", typeof(TResult).Name));
                }
            }

            return list;
        }
    }
}
