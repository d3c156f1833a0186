using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// The "Expansions" model: the expansion messages keyed by expansion id, read as
    /// TExpansionMessage. An entry of another type reads as null.
    /// </summary>
    public class ExpansionList<TExpansionMessage, TSelf> : GameContextModel<ExpansionDictionaryMessage, TSelf>
        where TExpansionMessage : class, IExpansionMessage
        where TSelf : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// Null when the id is unknown or no data has arrived yet.
        /// </summary>
        public TExpansionMessage GetExpansionById(int expansionId)
        {
            object expansion;
            if (Data == null || !Data.data.TryGetValue(expansionId, out expansion))
            {
                return null;
            }
            return expansion as TExpansionMessage;
        }

        public IEnumerable<TExpansionMessage> Expansions
        {
            get
            {
                if (Data == null)
                {
                    yield break;
                }
                foreach (object expansion in Data.data.Values)
                {
                    TExpansionMessage typedExpansion = expansion as TExpansionMessage;
                    if (typedExpansion != null)
                    {
                        yield return typedExpansion;
                    }
                }
            }
        }
    }
}
