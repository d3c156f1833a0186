/*
 * Adds and removes listeners on an EventTrigger by event type, working on its list of entries,
 * each pairing one event type with a callback.
 */
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Belsavel.Core {
    public static class EventTriggerExtensions {
        /// <summary>
        /// Adds the listener to the trigger's entry for that event type, adding the entry if the
        /// trigger has none.
        /// </summary>
        public static void AddListenerForType(this EventTrigger eventTrigger, EventTriggerType eventType, UnityAction<BaseEventData> listener) {
            // Find returns the first entry of the type, so a later duplicate never gets the
            // listener.
            EventTrigger.Entry entry = eventTrigger.triggers.Find(e => e.eventID == eventType);
            if (entry == null) {
                entry = new EventTrigger.Entry();
                entry.eventID = eventType;
                eventTrigger.triggers.Add(entry);
            }
            entry.callback.AddListener(listener);
        }

        public static void RemoveListenerForType(this EventTrigger eventTrigger, EventTriggerType eventType, UnityAction<BaseEventData> listener) {
            // Every entry of the type is checked, so duplicates lose the listener too; no match
            // changes nothing.
            foreach (EventTrigger.Entry entry in eventTrigger.triggers) {
                if (entry.eventID == eventType) {
                    entry.callback.RemoveListener(listener);
                }
            }
        }
    }
}
