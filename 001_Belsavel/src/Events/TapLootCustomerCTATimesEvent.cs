/*
 * Public item event that carries only an item id for IItemMatchable. The id can be passed to the
 * constructor or set afterward, and it defaults to zero.
 */
using System.Collections.Generic;
using TagObject = System.Collections.Generic.Dictionary<string, object>;
using TagList = System.Collections.Generic.List<object>;
using Belsavel.Core;

namespace Belsavel.Events
{
    public class TapLootCustomerCTATimesEvent : IItemMatchable
    {
        public TapLootCustomerCTATimesEvent()
        {
        }

        public TapLootCustomerCTATimesEvent( int itemId )
        {
            ItemId = itemId;
        }

        #region IItemMatchable implementation

        public int ItemId { get; set; }

        #endregion
    }
}
