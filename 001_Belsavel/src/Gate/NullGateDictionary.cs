using System.Collections;
using System.Collections.Generic;

namespace Belsavel.Gate
{
/// @class NullGateDictionary
/// @brief The gate dictionary before the server has sent one: it holds no gates.
public class NullGateDictionary : IGateDictionary
{
    public IGate LoadBySourceId(int sourceId)
    {
        return null;
    }

    public IEnumerator<IGate> GetEnumerator()
    {
        yield break;
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
}
