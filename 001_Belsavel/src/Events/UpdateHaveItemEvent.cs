/*
 * Public event that carries just the item id IItemMatchable asks for; the id may be set through
 * the constructor or later, and stays zero otherwise.
 */
using System.Collections.Generic;
using TagObject = System.Collections.Generic.Dictionary<string, object>;
using TagList = System.Collections.Generic.List<object>;
using Belsavel.Core;

namespace Belsavel.Events
{
    public class UpdateHaveItemEvent : IItemMatchable
    {
        public UpdateHaveItemEvent()
        {
        }

        public UpdateHaveItemEvent( int itemId )
        {
            ItemId = itemId;
        }

        #region IItemMatchable implementation

        public int ItemId {get; set;}

        #endregion
    }
}
