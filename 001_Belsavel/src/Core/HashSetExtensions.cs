/*
 * Adds every item of a collection to a set, treating a null collection as nothing to add.
 */
namespace Belsavel.Core
{
    using System.Collections.Generic;

    public static class HashSetExtensions
    {
        public static void UnionWithIfNotNull<T>(this HashSet<T> set, IEnumerable<T> collection)
        {
            if (collection == null)
            {
                return;
            }

            set.UnionWith(collection);
        }
    }
}
