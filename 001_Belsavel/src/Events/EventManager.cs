/*
 * Static wrapper that routes typed events through Messenger, using each event type's full name as
 * the channel key, so a listener attached for T receives every Broadcast of T. The obsolete
 * methods instead key on the event's own identifier string.
 */
using System;

namespace Belsavel.Events
{
    public class EventManager
    {
		//NEW INTERFACE with Generics
		public static void AttachListener<T>(IEventListener<T> listener) {
			// Detaching needs the same listener instance, so that the delegate matches the one
			// added.
			Messenger.AddListener<T>(typeof(T).FullName, listener.OnEventReceived);
		}
		
		public static void DetachListener<T>(IEventListener<T> listener) {
			Messenger.RemoveListener<T>(typeof(T).FullName, listener.OnEventReceived);
		}	
		
		public static void Broadcast<T>(T eventSent) {
			Messenger.Broadcast<T>(typeof(T).FullName, eventSent);	
		}
		
		[Obsolete("Use AttachListener<T>")]
		public static void AttachListenerToEvent(IEvent eventType, IEventListener listener) {
            Messenger.AddListener<IEvent>(eventType.GetEventIdentifier(), listener.OnEventReceived);
        }
		
		[Obsolete("Use DetachListener<T>")]
		public static void DetachListenerForEvent(IEvent eventType, IEventListener listener) {
            Messenger.RemoveListener<IEvent>(eventType.GetEventIdentifier(), listener.OnEventReceived);
		}
		
		[Obsolete("Use Broadcast<T>")]
		public static void BroadcastEvent(IEvent eventSent) {
			Messenger.Broadcast<IEvent>(eventSent.GetEventIdentifier(), eventSent);
		}
    }
}
