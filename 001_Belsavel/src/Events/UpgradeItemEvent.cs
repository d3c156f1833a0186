/*
 * Public upgrade event whose only data is a settable item id for IItemMatchable; the id is zero
 * unless it is given or assigned.
 */
using System.Collections.Generic;
using TagObject = System.Collections.Generic.Dictionary<string, object>;
using TagList = System.Collections.Generic.List<object>;
using Belsavel.Core;

namespace Belsavel.Events
{
    public class UpgradeItemEvent : IItemMatchable
    {
        public UpgradeItemEvent()
        {
        }

        public UpgradeItemEvent( int itemId )
        {
            ItemId = itemId;
        }

        #region IItemMatchable implementation

        public int ItemId { get; set; }

        #endregion
    }
}
