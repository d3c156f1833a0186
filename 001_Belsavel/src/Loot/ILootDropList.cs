/*
 * An enumerable set of loot drops with lookup by loot drop id.
 */
using System.Collections;
using System.Collections.Generic;

namespace Belsavel.Loot
{
    public interface ILootDropList : IEnumerable<ILootDrop>
    {
        ILootDrop LoadByLootDropId(int lootDropId);
    }
}
