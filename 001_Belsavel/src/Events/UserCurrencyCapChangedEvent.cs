/*
 * Lists the currency ids whose cap changed, copied in order from a reward's currency amounts.
 */
using System.Collections.Generic;
using TagObject = System.Collections.Generic.Dictionary<string, object>;
using TagList = System.Collections.Generic.List<object>;
using Belsavel.Core;
using Belsavel.Currency;

namespace Belsavel.Events
{
    public class UserCurrencyCapChangedEvent
    {
        public UserCurrencyCapChangedEvent()
        {
            CurrencyIds = new List<int>();
        }

        /// <summary>
        /// Chaining to this() creates the list first. Duplicate ids are kept, and a null reward
        /// throws when its amounts are read.
        /// </summary>
        public UserCurrencyCapChangedEvent( ICurrencyReward reward ) : this()
        {
            for( int i = 0; i < reward.CurrencyAmounts.Length; ++i )
            {
                CurrencyIds.Add( reward.CurrencyAmounts[i].CurrencyId );
            }
        }

        public List <int> CurrencyIds { get; set; }
    }
}
