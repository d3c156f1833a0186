/*
 * Event recording that an ingredient was collected, carrying its item id and quantity, with one
 * lazily created shared instance.
 */
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Game
{
    class CollectIngredientEvent : IEvent, IItemMatchable
    {
        public CollectIngredientEvent() { }

        public CollectIngredientEvent(int ingredientId)
            : this(ingredientId, 1) { }

        public CollectIngredientEvent(int ingredientId, int quantity)
        {
            ItemId = ingredientId;
            Quantity = quantity;
        }

        private static object _lock = new object();
        private static CollectIngredientEvent _sharedEvent;
        public static CollectIngredientEvent GetSharedEvent()
        {
            // Checked once without the lock so later calls skip locking, and again inside it so
            // two threads arriving together create only one instance. ItemId and Quantity are
            // settable, so values set by one user of the shared event remain for the next.
            if(_sharedEvent == null)
            lock (_lock) {
                if (_sharedEvent == null) {
                    _sharedEvent = new CollectIngredientEvent();
                }
            }
            return _sharedEvent;
        }

        #region IEvent implementation

        public int ItemId { get; set; }
        public int Quantity { get; set; }

        public string GetEventIdentifier()
        {
            return "CollectedIngredient";
        }

        #endregion
    }
}
