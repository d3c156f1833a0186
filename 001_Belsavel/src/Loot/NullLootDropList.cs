/*
 * An ILootDropList with no data: lookups and both enumerators return null, so callers must handle
 * a null drop or enumerator, and AssertListNotSet does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Loot
{
    public class NullLootDropList : IEnumerable, ILootDropList, IEnumerable<ILootDrop>
    {
        public NullLootDropList()
        {
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            AssertListNotSet();
            return null;
        }

        public ILootDrop LoadByLootDropId( int lootDropId )
        {
            AssertListNotSet();
            return null;
        }

        /// <summary>
        /// A foreach over this list gets a null enumerator and throws NullReferenceException.
        /// </summary>
        public IEnumerator<ILootDrop> GetEnumerator()
        {
            AssertListNotSet();
            return null;
        }

        private void AssertListNotSet()
        {
        }
    }
}
