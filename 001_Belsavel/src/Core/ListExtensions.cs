/*
 * List and IList helpers: null-tolerant adds, index-safe reads, swapping, joining into a string,
 * an in-place insertion sort, Fisher-Yates shuffles and random picks. IsEmpty accepts a null list,
 * and GetFirst, GetLast and Random go through it, so they return default(T) for null or empty
 * lists.
 */
namespace Belsavel.Core
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Belsavel.Core;
    using UnityEngine;

    public static class ListExtensions
    {
        // Preferably used for lists where elements are required to be added to the list
        public static void AddRequiredRange<T>(this List<T> list, List<T> otherList)
        {
            if (otherList == null && otherList.IsEmpty())
            {
                return;
            }

            list.AddRange(otherList);
        }

        /// <summary>
        /// For a value type T the null test is never true, so the element is always added.
        /// </summary>
        public static bool AddIfNotNull<T>(this List<T> list, T element)
        {
            if (element == null)
            {
                return false;
            }

            list.Add(element);
            return true;
        }

        public static bool AddRangeIfNotNull<T>(this List<T> list, IEnumerable<T> collection)
        {
            if (collection == null)
            {
                return false;
            }

            list.AddRange(collection);
            return true;
        }

        public static bool AddStringIfNotNullOrEmpty(this List<string> list, string element)
        {
            if (string.IsNullOrEmpty(element))
            {
                return false;
            }

            list.Add(element);
            return true;
        }

        /// <summary>
        /// ContainsIndex accepts 0 to Count - 1, so a negative or too-large index returns
        /// defaultValue instead of throwing.
        /// </summary>
        public static T GetValueOrDefault<T>(this List<T> list, int index, T defaultValue = default(T))
        {
            if (!list.ContainsIndex(index))
            {
                return defaultValue;
            }

            var result = list[index];
            return result;
        }

        /// <summary>
        /// Reads then removes, so later elements shift down one; an out-of-range index throws from
        /// the indexer before anything is removed.
        /// </summary>
        public static T PopAt<T>(this List<T> list, int index)
        {
            var result = list[index];
            list.RemoveAt(index);

            return result;           
        }

        public static T GetLast<T>(this IList<T> list)
        {
            if (list.IsEmpty())
            {
                return default(T);
            }

            return list[list.Count - 1];
        }

        public static T GetFirst<T>(this IList<T> list)
        {
            if (list.IsEmpty())
            {
                return default(T);
            }

            return list[0];
        }         

        public static bool IsEmpty<T>(this IList<T> list)
        {
            if (list == null || list.Count == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the same list for chaining; equal indices leave it unchanged.
        /// </summary>
        public static IList<T> Swap<T>(this IList<T> list, int indexA, int indexB)
        {
            var tmp = list[indexA];
            list[indexA] = list[indexB];
            list[indexB] = tmp;

            return list;
        }

        public static bool ContainsIndex<T>(this IList<T> list, int index)
        {
            return (index >= 0) && (list.Count > index);
        }

        /// <summary>
        /// Each element goes through StringBuilder.Append(object), so it is written with ToString
        /// and a null element adds nothing. Glue goes only between elements: 1, 2, 3 joined with
        /// "-" gives "1-2-3", and an empty list gives an empty string.
        /// </summary>
        public static string Join<T>(this IList<T> list, string glue)
        {
            if (list == null || glue == null)
            {
                return string.Empty;
            }

            var sb = new StringBuilder();
            var enumerator = list.GetEnumerator();

            if (!enumerator.MoveNext())
            {
                return string.Empty;
            }

            while (true)
            {
                sb.Append(enumerator.Current);

                if (!enumerator.MoveNext())
                {
                    break;
                }

                sb.Append(glue);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Each pass moves the element at i + 1 leftwards by adjacent swaps, and the inner loop
        /// runs down to index 1 without stopping early. Equal elements are never swapped, so the
        /// sort is stable. Trace for 3, 1, 2: i = 0 gives 1, 3, 2; i = 1 gives 1, 2, 3, then
        /// compares 1 with 2 and keeps them.
        /// </summary>
        public static void InsertionSort<T>(this IList<T> list, Comparison<T> comparer)
        {
            for (var i = 0; i < list.Count - 1; i++)
            {
                for (var j = i + 1; j > 0; j--)
                {
                    var compare = comparer(list[j - 1], list[j]);
                    if (compare > 0)
                    {
                        var tmp = list[j - 1];
                        list[j - 1] = list[j];
                        list[j] = tmp;
                    }
                }
            }
        }

        // http://en.wikipedia.org/wiki/Fisher%E2%80%93Yates_shuffle
        public static void Shuffle<T>(this IList<T> list)
        {
            // Walks n from the end down, and each step swaps slot n with a random slot k in 0 to
            // n. Every slot is fixed once, and lists with fewer than two elements are untouched.
            System.Random rng = new System.Random();

            int n = list.Count;
            while (n > 1)
            {
                n--;
                int k = rng.Next(n + 1);
                T value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }

        // Mutates the list AND Returns the list (useful for chaining)
        public static IList<T> Shuffled<T>(this IList<T> list)
        {
            list.Shuffle();
            return list;
        }

        // Will persist the seed to shuffle
        public static void Shuffle<T>(this IList<T> list, int seed)
        {
            // Same algorithm with a seeded generator, so one seed and one list length always give
            // the same permutation.
            System.Random rng = new System.Random(seed);

            int n = list.Count;
            while (n > 1)
            {
                n--;
                int k = rng.Next(n + 1);
                T value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }

        /// <summary>
        /// A non-null seed is written to Unity's shared random state, so later Random calls
        /// elsewhere continue from it. Range with int arguments excludes the maximum, giving an
        /// index from 0 to Count - 1.
        /// </summary>
        public static T Random<T>(this IList<T> list, int? seed = null)
        {
            if (list.IsEmpty())
            {
                return default(T);
            }

            if (seed != null)
            {
                UnityEngine.Random.seed = seed.Value;
            }

            int index = UnityEngine.Random.Range(0, list.Count);
            return list[index];
        }

        public static int Count<TSource>(this List<TSource> source)
        {
            return source.Count;
        }
    }
}
