/*
 * Item-placement event whose only data is the item id required by IItemMatchable; the
 * parameterless constructor leaves ItemId at zero.
 */
using System.Collections.Generic;
using TagObject = System.Collections.Generic.Dictionary<string, object>;
using TagList = System.Collections.Generic.List<object>;
using Belsavel.Core;

namespace Belsavel.Events
{
    class PlaceItemEvent : IItemMatchable
    {
        public PlaceItemEvent() 
		{
        }

		public PlaceItemEvent( int itemId )
		{
			ItemId = itemId;
		}

		#region IItemMatchable implementation

		public int ItemId {get; set;}

		#endregion
	}
}
