/*
 * Event recording that a discovery was learned, carrying its id, with one lazily created shared
 * instance.
 */
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Game
{
    class DiscoveryEvent : IEvent, IItemMatchable
    {
        public DiscoveryEvent() { }

        public DiscoveryEvent(int discoveryId)
        {
            DiscoveryId = discoveryId;
        }

        private static object _lock = new object();
        private static DiscoveryEvent _sharedEvent;
        public static DiscoveryEvent GetSharedEvent()
        {
            // Double-checked: the outer test skips the lock once the instance exists, and the
            // inner test stops two threads from both creating it. DiscoveryId is settable, so
            // values set on the shared event persist between uses.
            if(_sharedEvent == null)
            lock (_lock) {
                if(_sharedEvent == null) {
                    _sharedEvent = new DiscoveryEvent();
                }
            }
            return _sharedEvent;
        }

        #region IEvent implementation

        public int DiscoveryId { get; set; }

        public string GetEventIdentifier()
        {
            return "LearnedDiscovery";
        }

        #endregion

        #region IItemMatchable implementation

        /// <summary>
        /// Reports the discovery id as the item id, so item-based matching applies to discoveries.
        /// </summary>
        public int ItemId { get { return DiscoveryId; } }

        #endregion

    }
}
