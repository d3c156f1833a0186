/*
 * A gate collection that can be enumerated in a foreach loop and looked up by source id.
 */
using System.Collections;
using System.Collections.Generic;

namespace Belsavel.Gate
{
    public interface IGateDictionary : IEnumerable<IGate>
    {
        IGate LoadBySourceId(int sourceId);
    }
}
