/*
 * Craft-start event that carries the item id directly in a public settable ItemId, rather than
 * mapping a craft id onto it.
 */
using System.Collections.Generic;
using TagObject = System.Collections.Generic.Dictionary<string, object>;
using TagList = System.Collections.Generic.List<object>;
using Belsavel.Core;

namespace Belsavel.Events
{
    class StartCraftWithItemIdEvent : IItemMatchable
    {
        public StartCraftWithItemIdEvent()
        {
        }

        public StartCraftWithItemIdEvent( int itemId)
        {
            ItemId = itemId;
        }

        #region IItemMatchable implementation

		public int ItemId { get; set; }
	
		#endregion
    }
}
