/*
 * Records an inventory item and the quantity of it spent on a given quest task, using public
 * mutable fields.
 */
using System.Collections.Generic;
using TagObject = System.Collections.Generic.Dictionary<string, object>;
using TagList = System.Collections.Generic.List<object>;
using Belsavel.Core;


namespace Belsavel.Events
{
    class SpendInventoryItemOnQuestEvent : IItemMatchable
    {
        /// <summary>
        /// Leaves all four fields at zero.
        /// </summary>
        public SpendInventoryItemOnQuestEvent()
        {
        }

        public SpendInventoryItemOnQuestEvent( int itemId, int itemQuantity, int questId, int taskIndex )
        {
            this.itemId = itemId;
            this.itemQuantity = itemQuantity;
            this.questId = questId;
            this.taskIndex = taskIndex;
        }

        public int itemId;
        public int itemQuantity;
        public int questId;
        public int taskIndex;

        #region IItemMatchable implementation

        /// <summary>
        /// A read-only view over the itemId field, so assigning itemId later also changes what item
        /// matching sees.
        /// </summary>
        public int ItemId 
        {
            get
            {
                return this.itemId;
            }
        }

        #endregion
    }
}
