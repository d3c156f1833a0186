using System.Collections.Generic;

namespace Belsavel.Game
{
    /// <summary>
    /// Provides a list of craft ids for use in UI collections.
    /// </summary>
    public interface ICraftIdListDatasource
    {
        /// <summary>
        /// All of the qualified crafts in a given context.
        /// </summary>
        /// <returns>The list of crafts.</returns>
        List<int> CraftIdList();
    }
}
