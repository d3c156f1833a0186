/*
 * Start-of-craft event whose item-matching id is its craft id: ItemId simply returns CraftId,
 * which only the constructor here sets.
 */
using System.Collections.Generic;
using TagObject = System.Collections.Generic.Dictionary<string, object>;
using TagList = System.Collections.Generic.List<object>;
using Belsavel.Core;

namespace Belsavel.Events
{
    class StartCraftEvent : IItemMatchable
    {
        /// <summary>
        /// Leaves CraftId, and therefore ItemId, at zero.
        /// </summary>
        public StartCraftEvent()
        {
        }

        public StartCraftEvent( int craftId )
        {
            CraftId = craftId;
        }

        public int CraftId { get; private set; }

        #region IItemMatchable implementation

		public int ItemId { get { return CraftId; } }

		#endregion
    }
}
